// Stand-in for the maker's B3 kits: only what HelpViewer.cs uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using B3.CoreKit;
using B3.CheckForUpdatesKit;

namespace B3.AppKit
{
	public enum ReleaseStatus
	{
		Release
	}

	public abstract class Application
	{
		public static Application Shared;
		public bool RunSplash, DisableSplashOnArguments, SupportsLocalization, SupportsLocalizationEditor, SupportsHiddenLocalizationOnly;
		public StringList SupportedLanguages;
		public Icon Icon;
		public CheckForUpdatesController CheckForUpdatesController;
		public Url UserForumsUrl;
		Form splash;

		public abstract String RegistryRoot { get; }
		public abstract String Title { get; }
		public abstract String AboutImageFile { get; }
		public abstract String SplashImageFile { get; }
		public abstract ReleaseStatus ReleaseStatus { get; }
		protected abstract void RegisterFileExtensions();

		protected virtual void InitShared()
		{
		}

		protected void RegisterFileExtension(String extension, String progId, String description)
		{
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\." + extension).SetValue("", progId);
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + progId).SetValue("", description);
		}

		public void StartUpShared()
		{
			Shared = this;
			InitShared();
			RegisterFileExtensions();
			if (RunSplash && !(DisableSplashOnArguments && Environment.GetCommandLineArgs().Length > 1))
			{
				splash = new Form();
				splash.FormBorderStyle = FormBorderStyle.None;
				splash.StartPosition = FormStartPosition.CenterScreen;
				splash.BackgroundImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream(GetType(), SplashImageFile.Replace("resources:", "").Replace('/', '.')));
				splash.ClientSize = splash.BackgroundImage.Size;
				splash.Show();
				System.Windows.Forms.Application.DoEvents();
			}
		}

		public String GetStringArgument(String name, String defaultValue)
		{
			String[] args = Environment.GetCommandLineArgs();
			int i = Array.IndexOf(args, "-" + name);
			return i > 0 && i + 1 < args.Length ? args[i + 1] : defaultValue;
		}

		public void RunEditor(Form editor)
		{
			editor.Text = Title;
			editor.Icon = Icon;
			if (splash != null)
			{
				editor.Shown += delegate { splash.Close(); };
			}
			System.Windows.Forms.Application.Run(editor);
		}
	}

	public class ApplicationResources
	{
		public static ApplicationResources Shared = new ApplicationResources();

		public Icon GetSharedIcon(Type type, String name)
		{
			return new Icon(type.Assembly.GetManifestResourceStream(type, name));
		}
	}

	public class UserAssistent
	{
		String message;

		public void Format(String format, params Object[] args)
		{
			message = String.Format(format, args);
		}

		public void ReportException()
		{
			Console.Error.WriteLine(message);
		}
	}
}

namespace B3.CoreKit
{
	public class StringList : List<String>
	{
		public StringList(String[] items) : base(items)
		{
		}
	}

	public class Url
	{
		Uri uri;

		public Url(String text)
		{
			uri = new Uri(text.Contains("://") ? text : "file://" + Path.GetFullPath(text));
		}

		public bool DoesFileExist()
		{
			return File.Exists(uri.LocalPath);
		}

		public String ToFileSystemPath()
		{
			return uri.LocalPath;
		}

		public override String ToString()
		{
			return uri.AbsoluteUri;
		}
	}

	public class Registry
	{
		public static Registry SharedTorbeTra = new Registry();

		public void Set(String key, String value)
		{
			int i = key.LastIndexOf('/');
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\TorbeTra\" + key.Substring(0, i).Replace('/', '\\')).SetValue(key.Substring(i + 1), value);
		}
	}

	public class WindowProxy
	{
		public IntPtr hWnd;
	}

	public class WindowProxyCollection : List<WindowProxy>
	{
		public WindowProxyCollection(bool topLevel)
		{
		}
	}

	public class Win32Wrapper
	{
		public static uint RegisterWindowMessage(String name)
		{
			return 0;
		}

		public static int SendMessageInt(IntPtr hWnd, uint message, int wParam, int lParam)
		{
			return 0;
		}
	}
}

namespace B3.HelpViewerKit
{
	public class HelpViewer : Form
	{
		public String StartUpCSHID;

		protected override void OnLoad(EventArgs e)
		{
			B3.AppKit.Application app = B3.AppKit.Application.Shared;
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.Text = "Help system: " + app.GetStringArgument("file", "") + "\nCSH ID: " + StartUpCSHID + "\nSearch: " + app.GetStringArgument("search", "");
			Controls.Add(label);
			base.OnLoad(e);
		}
	}
}

namespace B3.CheckForUpdatesKit
{
	public class CheckForUpdatesController
	{
		public CheckForUpdatesController(String registryRoot)
		{
		}
	}
}
