using System;
using System.ComponentModel;
using System.Windows;
using LevelBuilder;

namespace ModelImporter
{
	/// <summary>
	/// The library's objects beside the 3D view; Import and Edit open their pages in the frame.
	/// </summary>
	public partial class LibraryWindow : Window
	{
		public LibraryWindow ()
		{
			InitializeComponent ();
		}

		public DALRITOPack objPack { get; set; }
		public DALRITOObjectType objType { get; set; }
		public DALRITOObjectCategory objCategory { get; set; }
		public DALRITOObject Object { get; set; }

		public void ReportProgress (object sender, ProgressChangedEventArgs e)
		{
			progressBar.Value = e.ProgressPercentage;
			txtStatus.Text = e.UserState as string;
		}

		private void treeLibrary_SelectedItemChanged (object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// The selection gives the pack, type and category it is or is in, and the object.
			var sel = e.NewValue;
			objPack = null;
			objType = null;
			objCategory = null;
			Object = sel as DALRITOObject;
			foreach (var p in Library.Instance.DALRITOPacks) {
				if (ReferenceEquals (p, sel)) objPack = p;
				foreach (var t in p.DALRITOObjectTypes) {
					if (ReferenceEquals (t, sel)) { objPack = p; objType = t; }
					foreach (var c in t.DALRITOObjectCategories) {
						if (ReferenceEquals (c, sel) || c.DALRITOObjects.Contains (Object)) { objPack = p; objType = t; objCategory = c; }
					}
				}
			}
			btnEdit.IsEnabled = Object != null;
		}

		private void btnImport_Click (object sender, RoutedEventArgs e)
		{
			Open (new Import (this));
		}

		private void btnEdit_Click (object sender, RoutedEventArgs e)
		{
			Open (new Editor (this, Object));
		}

		/// <summary>
		/// Runs the page's Load on a worker thread, then shows the page or lets it report the error.
		/// </summary>
		private void Open (Inspector page)
		{
			var worker = new BackgroundWorker { WorkerReportsProgress = true };
			worker.DoWork += (s, e) => e.Result = page.Load ((p, text) => worker.ReportProgress (p, text), null);
			worker.ProgressChanged += ReportProgress;
			worker.RunWorkerCompleted += (s, e) => {
				if (e.Error != null) {
					page.OnLoadError (e.Error);
					return;
				}
				frame.Navigate (page);
				page.OnLoadCompleted (e.Result);
			};
			worker.RunWorkerAsync ();
		}
	}
}
