/*
 * Sets up a help-viewer application: splash, localization, icon, registry root, file extension and
 * release status, plus a program entry point. Main starts the shared services, then handles a
 * cshid or search argument by requiring a -file argument that points to an existing help system.
 * It stores the request in a shared registry area and asks each existing viewer window, through
 * registered window messages, whether it will take it. The first window that answers 123 receives
 * the request and Main exits. If there is no such argument, or no window accepts, Main opens a new
 * viewer and runs it.
 */
using System;
using B3.AppKit;
using B3.CoreKit;
using B3.HelpViewerKit;
using B3.CheckForUpdatesKit;

namespace App.HelpViewer
{
	/// <summary>
	/// Application
	/// </summary>
	public class HelpViewerApplication : Application
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public HelpViewerApplication()
		{
			RunSplash = true;
            DisableSplashOnArguments = true;
			SupportsLocalization = true;
			SupportsLocalizationEditor = false;
			SupportsHiddenLocalizationOnly = false;
			// The language list offers only these four codes.
			SupportedLanguages = new StringList(new String[]{"en", "fr", "de", "ja"});
			Icon = ApplicationResources.Shared.GetSharedIcon(typeof(Resources), "HelpViewer.Icon");
		}

		/// <summary>
		/// RegistryRoot
		/// </summary>
		public override String RegistryRoot
		{
			get
			{
				return "Help Viewer";
			}
		}

		/// <summary>
		/// Title
		/// </summary>
		public override String Title
		{
			get
			{
				return "TorbeTra Help Viewer V5";
			}
		}

		/// <summary>
		/// AboutImageFile
		/// </summary>
		public override String AboutImageFile
		{
			get
			{
				return "resources:Images/About.bmp";
			}
		}

		/// <summary>
		/// SplashImageFile
		/// </summary>
		public override String SplashImageFile
		{
			get
			{
				return "resources:Images/About.bmp";
			}
		}

		/// <summary>
		/// RegisterFileExtensions
		/// </summary>
		protected override void RegisterFileExtensions()
		{
			RegisterFileExtension("mchelp", "B3.DotNetHelpSystem", "DotNetHelp");
		}

		/// <summary>
		/// InitShared
		/// </summary>
		protected override void InitShared()
		{
			// The base setup runs first, then the update checker is created under the same
			// RegistryRoot value, "Help Viewer".
			base.InitShared();
			CheckForUpdatesController = new CheckForUpdatesController(RegistryRoot);
			UserForumsUrl = new Url("http://forums.madcapsoftware.com/");
		}

		/// <summary>
		/// ReleaseStatus
		/// </summary>
		public override ReleaseStatus ReleaseStatus
		{
			get
			{
				return ReleaseStatus.Release;
			}
		}

		[STAThread]
		static void Main()
		{
			// Argument lookups below go through Application.Shared, so the shared start-up must
			// run first.
			new HelpViewerApplication().StartUpShared();

			String cshid = Application.Shared.GetStringArgument("cshid", null);
			String search = Application.Shared.GetStringArgument("search", null);
			// A running viewer is asked to take the request only when there is a cshid or search
			// argument; with neither, a new viewer starts.
			if (cshid != null || search != null)
			{
				String file = Application.Shared.GetStringArgument("file", null);
				if (file == null)
				{
					UserAssistent ua = new UserAssistent();
					ua.Format("No -file <helpsystem>");
					ua.ReportException();
					return;
				}
				Url url = new Url(file);
				if (!url.DoesFileExist())
				{
					UserAssistent ua = new UserAssistent();
					ua.Format("Helpsystem {0} does not exist", url.ToFileSystemPath());
					ua.ReportException();
					return;
				}
				WindowProxyCollection helpViewers = new WindowProxyCollection(true);
				uint willOpenMessage = Win32Wrapper.RegisterWindowMessage("b3-api-will-open");
				uint helpInterfaceMessage = Win32Wrapper.RegisterWindowMessage("b3-api-message");
				// The help-system URL is written before any window is asked, so it is in place
				// when the will-open message arrives.
				Registry.SharedTorbeTra.Set("API/Argument", url.ToString());
				foreach (WindowProxy w in helpViewers)
				{
					int res = Win32Wrapper.SendMessageInt(w.hWnd, willOpenMessage, 0, 0);
					// Only a window that answers 123 gets the request; if none does, the loop ends
					// and a new viewer opens below.
					if (res == 123)
					{
						if (cshid != null)
						{
							Registry.SharedTorbeTra.Set("API/Message", "cshid");
							// Each request is a registry message/argument pair followed by the
							// interface message; if both are given, cshid is sent first, then
							// search.
							Registry.SharedTorbeTra.Set("API/Argument", cshid);
							Win32Wrapper.SendMessageInt(w.hWnd, helpInterfaceMessage, 0, 0);
						}
                        if (search != null)
                        {
                            Registry.SharedTorbeTra.Set("API/Message", "search");
                            Registry.SharedTorbeTra.Set("API/Argument", search);
                            Win32Wrapper.SendMessageInt(w.hWnd, helpInterfaceMessage, 0, 0);
                        }
						// Main stops after the first accepting window, so at most one viewer
						// receives the request.
						return;
					}
				}
			}

			B3.HelpViewerKit.HelpViewer h = new B3.HelpViewerKit.HelpViewer();
			// The new viewer gets the cshid if one was given, or null otherwise.
			h.StartUpCSHID = cshid;
			Application.Shared.RunEditor(h);
		}
	}
}
