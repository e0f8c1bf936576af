/*
 * Backs the start-project dialog by holding the start mode and the chosen project name. It adds
 * new projects to the application's collection and passes name checks to
 * RecentProjectsGridViewController.
 */
using NHibernate.Context;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.FrameworkForms
{
	public class StartProjectFormController : Forms.IController
	{
		#region Public enums

		public enum StartMode
		{
			InferAtStartup,
			NewProject,
			LoadProject
		};
		#endregion

		#region Private and protected members

		private IStartProjectFormView view;

		#endregion

		#region Public properties

		public Forms.IView View
		{
			get { return view; }
		}

		public StartMode StartAs { get; set; }

		public string ProjectName { get; set; }

		public IFSNameHelper FsNameHelper { get; set; }

		#endregion

		#region Methods

		#region Public methods

		public StartProjectFormController(IStartProjectFormView view)
		{
			this.view = view;
			// Links the pair both ways; the form's Controller setter casts this back to
			// StartProjectFormController.
			view.Controller = this;
		}

		public void InsertProject(string prjName)
		{
			// Index 0 puts the new project first, stamped with the current local time.
			TheApp.Instance.Projects.Insert(0, new Project { Name = prjName, LastModified = System.DateTime.Now });
		}

		public bool IsValidPrjName(string prjName, out string errorMessage)
		{
			return RecentProjectsGridViewController.IsProjectNameValid_Static(prjName, out errorMessage);
		}

		#endregion

		#endregion
	}
}
