/*
 * Opens the application's tool windows as docked documents and tracks them per command, so a
 * repeated request can reuse an open tab. CreateOrSelectTab first asks each tracked MyDockableDoc
 * for that command whether the parameter matches it. Otherwise CreateTabNoReg builds and
 * configures the matching form, CreateNewDocument wraps and shows it and re-decorates the tab
 * strip through TabsHack, and the new document is recorded. When a document reports TabClosed,
 * doc_TabClosed drops it from the record and removes its form from the session data pool. The
 * record is only touched under a lock on dicTabs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Helpers
{
	internal class TabsHelper
	{
		#region private attributes

		private Form owner;
		private DockPanel dockPanel;
		private TabsHack tabsHack;

		/// <summary>
		/// Maps each command to the open documents created for it; a command with no open documents
		/// has no key, since doc_TabClosed removes emptied lists.
		/// </summary>
		private Dictionary<CommandType, IList<TabsBag>> dicTabs = new Dictionary<CommandType, IList<TabsBag>>();

		#endregion

		#region constructor

		public TabsHelper(Form owner, DockPanel dockPanel, IContainer container)
		{
			this.owner = owner;
			this.dockPanel = dockPanel;
			// TabsHack's constructor throws when the docking library lacks the members it reflects
			// on, so constructing this helper fails too.
			this.tabsHack = new TabsHack(owner, dockPanel, container);
		}

		#endregion

		#region public 

		public void CreateOrSelectTab(CommandType padCommand, object parameter = null)
		{
			lock (dicTabs)
			{
				IList<TabsBag> lstTabs;
				// TryGetValue leaves lstTabs null when the command has no entry, which the
				// creation step below relies on.
				if (dicTabs.TryGetValue(padCommand, out lstTabs) && (lstTabs != null))
				{
					foreach (var bag in lstTabs)
					{
						// The first document that accepts the parameter wins and is activated, and
						// nothing new is created.
						if (bag.Doc.ShouldIBeActivated(parameter))
						{
							bag.Doc.Activate();
							return;
						}
					}
				}

				// Reached when no list exists or no tracked document accepts the parameter; the
				// new document is added even if another one for the same command is open, so
				// several tabs per command can coexist.
				MyDockableDoc doc = CreateTab(padCommand, parameter);
				if (lstTabs == null)
				{
					lstTabs = new List<TabsBag>();
					dicTabs[padCommand] = lstTabs;
				}

				lstTabs.Add(new TabsBag { Doc = doc, Parameter = parameter });
			}
		}


		#endregion
		#region private methods

		/// <summary>
		/// Creates and shows the document and subscribes its TabClosed, but does not add it to
		/// dicTabs; only CreateOrSelectTab does that. doc_TabClosed finds no bag for an unrecorded
		/// document and only releases its form from the pool.
		/// </summary>
		public MyDockableDoc CreateTab(CommandType padCommand, object parameter = null)
		{
			MyDockableDoc doc = CreateTabNoReg(padCommand, parameter);

			doc.TabClosed += new EventHandler<TabClosedEventArgs>(doc_TabClosed);

			return doc;
		}

		/// <summary>
		/// Each case constructs the form for the command and passes the parameter to its
		/// controller, or to the form itself for the screenshot forms. Most cases also turn on
		/// asynchronous loading before registering the close handler and showing the form. Several
		/// commands share a form: the five crawl commands use SiteFetcherDialog, and the domain,
		/// page and home-page screenshot commands use ScreenshotsByDomainForm.
		/// </summary>
		MyDockableDoc CreateTabNoReg(CommandType padCommand, object parameter = null)
		{
			switch (padCommand)
			{
				case CommandType.NewCrawl:
				case CommandType.CrawlAgain:
				case CommandType.CrawlSitemap:
				case CommandType.CrawlList:
				case CommandType.MultiCrawl:
					{
						SiteFetcherDialog form = new SiteFetcherDialog();
						var ctrl = (SiteFetcherDialogController)form.Controller;
						ctrl.SetStartingData(parameter);
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ViewSession:
					{
						ViewSessionForm form = new ViewSessionForm();
						var ctrl = (ViewSessionFormController)form.Controller;
						ctrl.SetStartingData(parameter);
						ctrl.SetSpecializedLocalText();
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ViewIndex:
					{
						ViewIndexForm form = new ViewIndexForm();
						var ctrl = (ViewIndexFormController)form.Controller;
						ctrl.SetStartingData(parameter);
						ctrl.SetSpecializedLocalText();
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ViewTabular:
					{
						ViewTabularForm form = new ViewTabularForm();
						var ctrl = (ViewTabularFormController)form.Controller;
						ctrl.SetStartingData(parameter);
						ctrl.SetSpecializedLocalText();
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ManageSessions:
					{
						ManageSessionsForm form = new ManageSessionsForm();
						var ctrl = (ManageSessionsFormController)form.Controller;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ViewStoredRobotsTxt:
					{
						ViewRobotsTxtForm form = new ViewRobotsTxtForm();
						var ctrl = (ViewRobotsTxtFormController)form.Controller;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						ctrl.SetSpecializedLocalText();
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.HtmlSuggestions:
					{
						HtmlSuggestionsForm form = new HtmlSuggestionsForm();
						var ctrl = (HtmlSuggestionsFormController)form.Controller;
						form.RegisterPageSelectors();
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.UrlSuggestions:
					{
						UrlSuggestionsForm form = new UrlSuggestionsForm();
						var ctrl = (UrlSuggestionsFormController)form.Controller;
						form.RegisterPageSelectors();
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.GASuggestions:
					{
						GASuggestionsForm form = new GASuggestionsForm();
						var ctrl = (GASuggestionsFormController)form.Controller;
						form.RegisterPageSelectors();
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						ctrl.SetSpecializedLocalText();
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);

					}
				case CommandType.PerfSuggestions:
					{
						PerfSuggestionsForm form = new PerfSuggestionsForm();
						var ctrl = (PerfSuggestionsFormController)form.Controller;
						form.RegisterPageSelectors();
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.InternationalSuggestions:
					{
						InternationalSuggestionsForm form = new InternationalSuggestionsForm();
						form.RegisterPageSelectors();
						var ctrl = (InternationalSuggestionsFormController)form.Controller;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.FilterCustom:
					{
						FilterCustomForm form = new FilterCustomForm();
						var ctrl = form.Controller as FilterCustomFormController;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.DataExtraction:
					{
						DataExtractionForm form = new DataExtractionForm();
						var ctrl = form.Controller as DataExtractionFormController;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.LinksInspection:
					{
						LinksInspectorForm form = new LinksInspectorForm();
						var ctrl = form.Controller as LinksInspectorFormController;
						form.RegisterPageSelectors();
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ImagesInspection:
					{
						ImagesInspectorForm form = new ImagesInspectorForm();
						var ctrl = form.Controller as ImagesInspectorFormController;
						form.RegisterPageSelectors();
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.Readability:
					{
						ReadabilityForm form = new ReadabilityForm();
						var ctrl = form.Controller as ReadabilityFormController;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ScreenshotsBySession:
					{
						ScreenshotsBySessionForm form = new ScreenshotsBySessionForm();
						form.SetStartingData(parameter);
						form.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.ScreenshotsByDomain:
				case CommandType.ScreenshotsByPage:
				case CommandType.ScreenshotsAllHomePages:
					{
						ScreenshotsByDomainForm form = new ScreenshotsByDomainForm();
						form.SetStartingData(parameter);
						form.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}

				case CommandType.SitemapCreate:
					{
						SitemapCreate form = new SitemapCreate();
						var ctrl = form.Controller as SitemapCreateController;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						ctrl.SetSpecializedLocalText();
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				case CommandType.StartPage:
					{
						StartPageForm form = new StartPageForm();
						var ctrl = (StartPageFormController)form.Controller;
						ctrl.SetStartingData(parameter);
						ctrl.DataLoadsAsynchronically = true;
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				// Lab gets a placeholder form with no controller and no starting data.
				case CommandType.Lab:
					{
						DockContent form = new DummyForm();
						RegisterTabFormEvents(form);
						return CreateNewDocument(form, padCommand);
					}
				default:
					// Any command without a case here throws, so a new CommandType value needs its
					// own case.
					throw new ArgumentOutOfRangeException("padCommand");
			}
		}

		/// <summary>
		/// The handler is static, so the form's subscription holds no reference to this helper.
		/// </summary>
		private static void RegisterTabFormEvents(Form form)
		{
			form.FormClosed += new FormClosedEventHandler(form_FormClosed);
		}

		private static void form_FormClosed(object sender, FormClosedEventArgs e)
		{
			UnRegisterTabFormEvents(sender);
		}

		private static void UnRegisterTabFormEvents(object sender)
		{
			Form form = sender as Form;
			if (form == null)
				return;
			// Removing with a fresh delegate works because delegates to the same static method
			// compare equal; the form thus drops the handler once it has closed.
			form.FormClosed -= new FormClosedEventHandler(form_FormClosed);
		}

		private MyDockableDoc CreateNewDocument(DockContent form, CommandType padCommand)
		{
			MyDockableDoc doc = new MyDockableDoc(form, padCommand);
			// In system MDI mode the document becomes an MDI child of the owner form; otherwise
			// the dock panel hosts it.
			if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
			{
				doc.MdiParent = owner;
				doc.Show();
			}
			else
			{
				doc.Show(dockPanel);
			}
			// Runs after Show so that the tab strip now holding the document is the one whose
			// mouse handlers get attached.
			tabsHack.DecorateTabStrip();
			return doc;
		}

		void doc_TabClosed(object sender, TabClosedEventArgs e)
		{
			// Without event args there is no command to look up, so nothing is removed and the
			// pool is left untouched.
			if (e == null)
				return;

			var padCommand = e.PadCommand;

			lock (dicTabs)
			{
				IList<TabsBag> lstTabs;
				if (dicTabs.TryGetValue(padCommand, out lstTabs))
				{
					TabsBag tab = null;
					foreach (TabsBag bag in lstTabs)
					{
						// Matched by reference, since the sender is the closing document itself.
						if (object.ReferenceEquals(bag.Doc, sender))
						{
							tab = bag;
							break;
						}
					}
					if (tab != null)
					{
						lstTabs.Remove(tab);
						// An emptied list is removed so the next CreateOrSelectTab for this
						// command starts from a missing key.
						if (lstTabs.Count == 0)
						{
							dicTabs.Remove(padCommand);
						}
					}
				}
			}

			// unsubscribe pool services
			if (e.TabForm != null)
				TheApp.Instance.SessionDataPool.RemoveClient(e.TabForm);
		}

		#endregion
		#region private types

		/// <summary>
		/// Pairs a tracked document with the parameter it was opened with.
		/// </summary>
		private class TabsBag
		{
			public MyDockableDoc Doc { get; set; }
			public object Parameter { get; set; }
		}

		#endregion
	}
}
