/*
 * Imports an STL mesh chosen by the user, centers it so it rests on the ground plane, and fits it
 * within 65535 faces and vertices. It then builds a ladder of memoized decimators at decreasing
 * face counts. A detail slider drives a BackgroundWorker that copies the nearest memo at or above
 * the requested face count, reduces it, and swaps the result into the 3D view. Requests that
 * arrive while the worker is busy are merged into one follow-up run. Continue files the object
 * under a pack, type and category (creating any missing) and opens the editor.
 */
namespace ModelImporter
{
	using LevelBuilder;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;

	/// <summary>
	/// Multi-binding converter that yields the largest of the bound values that implement
	/// IConvertible, as a double.
	/// </summary>
	public class MaxConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				// When no value is convertible, or any conversion throws (for example a
				// non-numeric string), the binding gets UnsetValue rather than an exception.
				var available = values.Where(v => v is IConvertible);
				if (available.Any())
					return available.Select(System.Convert.ToDouble).Max();
				else
					return DependencyProperty.UnsetValue;
			}
			catch
			{
				return DependencyProperty.UnsetValue;
			}
		}

		/// <summary>
		/// Sends the same value back to every source binding.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes,
									object parameter, System.Globalization.CultureInfo culture)
		{
			return Enumerable.Repeat(value, targetTypes.Length).ToArray();
		}
	}

	public partial class Import : Inspector
	{
		private readonly LibraryWindow parent;
		private DALRITOObject obj;

		/// <summary>
		/// Decimators keyed by their face count; SortedDictionary keeps keys ascending, so Last()
		/// is the most detailed memo.
		/// </summary>
		private SortedDictionary<int, MOD_decimate> memos =
			new SortedDictionary<int, MOD_decimate>();

		/// <summary>
		/// Above this face count the importer steps down in multiples of this value, memoizing each
		/// step.
		/// </summary>
		private const int REALTIME_FACE_THRESH = 5000;
		/// <summary>
		/// Meshes at or below this many faces skip the reduction ladder and the detail page
		/// entirely.
		/// </summary>
		private const int SKIP_REDUCTION_THRESH = 1500;

		public Import(LibraryWindow parent)
		{
			this.parent = parent;
			backgroundReduce = new BackgroundWorker();
			backgroundReduce.DoWork += backgroundReduce1_DoWork;
			backgroundReduce.ProgressChanged += parent.ReportProgress;
			backgroundReduce.RunWorkerCompleted += backgroundReduce1_RunWorkerCompleted;
			backgroundReduce.WorkerReportsProgress = true;
			backgroundReduce.WorkerSupportsCancellation = true;

			InitializeComponent();
		}

		/// <summary>
		/// Runs through the Inspector loading path with a progress callback; the returned face
		/// count becomes the slider minimum in OnLoadCompleted.
		/// </summary>
		internal override object Load(Action<int, string> ReportProgress, object argument)
		{
			var ofd = new System.Windows.Forms.OpenFileDialog();
			ofd.CheckFileExists = true;
			ofd.Filter = "STL files (*.stl)|*.stl";

			// The dialog must be shown on the UI thread; declining it throws
			// OperationCanceledException, which OnLoadError ignores silently.
			if (!Dispatcher.Invoke(new Func<System.Windows.Forms.DialogResult>(ofd.ShowDialog)).Equals(System.Windows.Forms.DialogResult.OK))
				throw new OperationCanceledException();

			var fileName = ofd.FileName;
			ReportProgress(0, "Reading file " + fileName);

			PolyData pd_proc;

			if (fileName.ToLower().EndsWith(".stl"))
			{
				pd_proc = STLFile.import(fileName, p => ReportProgress((int)p, "Reading file"))
					.ToPolyData(p => ReportProgress((int)p, "Parsing file"));
			}
			else if (fileName.ToLower().EndsWith(".obj"))
			{
				pd_proc = OBJFile.import(fileName);
			}
			else
			{
				throw new ArgumentException("Unsupported input file type");
			}

			// Center object on (0, 0)
			Vector3 a = pd_proc.verts.Any() ? pd_proc.verts.Aggregate(Vector3.Minimize) : Vector3.zeros(),
					b = pd_proc.verts.Any() ? pd_proc.verts.Aggregate(Vector3.Maximize) : Vector3.zeros(),
					c = new Vector3(-(a[0] + b[0]) / 2, -a[1], -(a[2] + b[2]) / 2);
			// The offset centers x and z and lifts y so the lowest vertex sits at 0, e.g. x in
			// [2,6] and min y 3 give c.x = -4 and c.y = -3.
			for (int i = 0; i < pd_proc.verts.Count; i++)
				pd_proc.verts[i] = pd_proc.verts[i] + c;

			// Create obj
			obj = new DALRITOObject()
			{
				name = Path.GetFileNameWithoutExtension(fileName),
			};

			// Initial load: ready up memoized reducer
			var base_decimator = new MOD_decimate(pd_proc, p => ReportProgress((int)(100 * p), "Loading model"));

			// Ensure mesh is reducible
			if (base_decimator.FacesCount > 65535)
				base_decimator.applyModifier(
					65535,
					n => ReportProgress((int)(100 * (1 - n / pd_proc.faces.Count)), "Importing model"));

			// Ensure verts fit
			while (base_decimator.GetPolyData().verts.Count > 65535)
				base_decimator.applyModifier(
					base_decimator.FacesCount - 1,
					n => ReportProgress((int)(100 * (1 - n / pd_proc.faces.Count)), "Importing model"));

			// The collider uses the mesh capped at 65535 faces and vertices, before any further
			// detail reduction.
			obj.Colliders.Add(new Collider(base_decimator.GetPolyData().ToModel()));
			// Stored as a copy so that later reductions of base_decimator leave this memo at full
			// detail.
			memos.Add(base_decimator.FacesCount, new MOD_decimate(base_decimator));

			// If low-detail, simply use this model
			if (base_decimator.FacesCount > SKIP_REDUCTION_THRESH)
			{
				try
				{
					// Reduce to real time as fast as possible
					while (base_decimator.FacesCount > REALTIME_FACE_THRESH)
					{
						// Rounds down to the next lower multiple of 5000, e.g. 12345 faces give
						// 10000, then 5000, and the loop stops.
						var i = (base_decimator.FacesCount - 1) / REALTIME_FACE_THRESH * REALTIME_FACE_THRESH;
						base_decimator.applyModifier(
							i,
							n => ReportProgress((int)(100 * (1 - n / pd_proc.faces.Count)), "Importing model"));

						memos.Add(base_decimator.FacesCount, new MOD_decimate(base_decimator));
					}

					// Reduce once more
					base_decimator.applyModifier(
						3,
						n => ReportProgress((int)(100 * (1 - n / pd_proc.faces.Count)), "Importing model"));
				}
				catch { }
			}
			else
			{
				// Low-detail meshes are used as they are, since the slider path is skipped for
				// them.
				obj.Model = base_decimator.GetPolyData().ToModel();
			}

			// Frames the view on the moved bounding box centre, sized by the box extent.
			parent.display3D.ResetView((a + b) / 2 + c, (b - a));

			return base_decimator.FacesCount;
		}

		/// <summary>
		/// Turns each kind of load failure into a user message; cancelling the file dialog shows
		/// nothing.
		/// </summary>
		internal override void OnLoadError(Exception ex)
		{
			if (ex is OperationCanceledException)
			{
				return;
			}
			else if (ex is ArgumentException || ex is PathTooLongException)
			{
				MessageBox.Show("Filename error: " + ex.Message, "Error while importing file", MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else if (ex is DirectoryNotFoundException || ex is FileNotFoundException || ex is UnauthorizedAccessException)
			{
				MessageBox.Show("Could not access the selected file: " + ex.Message, "Error while importing file", MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else if (ex is FormatException)
			{
				MessageBox.Show("Error in file: " + ex.Message, "Error while importing file", MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else if (ex is LOD_MeshException)
			{
				MessageBox.Show("Model is too large and could not be reduced enough to be compatible with DALRITO: " + ex.Message, "Error while importing file", MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else
			{
				MessageBox.Show(ex.ToString(), "Error while importing file", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		internal override void OnLoadCompleted(object result)
		{
			int minVal = (int)result;

			sldDetail.Minimum = minVal;
			sldDetail.Maximum = memos.Last().Value.FacesCount;
			// With a range of 1000 faces, one large step is 100 and one small step is 20.
			sldDetail.LargeChange = (sldDetail.Maximum - sldDetail.Minimum) / 10;
			sldDetail.SmallChange = (sldDetail.Maximum - sldDetail.Minimum) / 50;
			// Setting the midpoint raises ValueChanged, which starts the first background
			// reduction.
			sldDetail.Value = (sldDetail.Minimum + sldDetail.Maximum) / 2;
		}

		/// <summary>
		/// Replaces each run of invalid filename characters, or trailing dots with any invalid
		/// characters before them, with "_", e.g. "a:b" becomes "a_b".
		/// </summary>
		private static string MakeValidFileName(string name)
		{
			string invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
			string invalidRegStr = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidChars);

			return Regex.Replace(name, invalidRegStr, "_");
		}

		#region Background Reducer

		private BackgroundWorker backgroundReduce;
		/// <summary>
		/// Requested is written by the slider on the UI thread; processed records which request the
		/// running job took.
		/// </summary>
		private int lastDetailProcessed, lastDetailRequested;

		private void backgroundReduce1_DoWork(object sender, DoWorkEventArgs e)
		{
			// Taking the request snapshot first lets the completion handler detect any newer
			// request that arrived during the run.
			lastDetailProcessed = lastDetailRequested;

			// Picks the smallest memo with at least the requested face count, falling back to the
			// largest memo.
			int detail = memos.Last().Key;
			foreach (var key in memos.Keys)
			{
				if (key >= lastDetailProcessed)
				{
					detail = key;
					break;
				}
			}

			// Works on a copy so the memo keeps its face count for later requests.
			var decimator2 = new MOD_decimate(memos[detail]);
			decimator2.applyModifier(
				lastDetailProcessed,
				n => ((BackgroundWorker)sender).ReportProgress(
					(int)(100 * (detail - n) / (detail - lastDetailProcessed)),
					"Reducing model"));

			var pd2 = decimator2.GetPolyData();
			e.Result = pd2;
			((BackgroundWorker)sender).ReportProgress(
				100, pd2.verts.Count + " vertices, " + pd2.faces.Count + " faces");
		}

		private void backgroundReduce1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (!e.Cancelled)
			{
				if (e.Error != null)
				{
					if (e.Error is LOD_MeshException)
						MessageBox.Show("Could not reduce model: " + e.Error.Message, "Error while reducing model", MessageBoxButton.OK, MessageBoxImage.Error);
					else
						MessageBox.Show(e.Error.ToString(), "Error while reducing model", MessageBoxButton.OK, MessageBoxImage.Error);
				}
				else
				{
					var pd2 = e.Result as PolyData;

					// Refresh model
					obj.Model = pd2.ToModel();
					var newObject = ModelFormatter.CreateDisplayObject(parent.display3D, obj.Model);
					// Disposes the old display objects before replacing them, so the view shows
					// only the newest reduction.
					parent.display3D.objects.ForEach(o => o.Dispose());
					parent.display3D.objects.Clear();
					parent.display3D.objects.Add(newObject);

					Console.WriteLine(pd2.verts.Count + " vertices, " + pd2.faces.Count + " faces");
				}
			}

			// A request that arrived during the run triggers one more pass with the latest value.
			// Otherwise the slider snaps to the reached face count, which raises ValueChanged
			// again if that differs from the value requested.
			if (lastDetailProcessed != lastDetailRequested)
				backgroundReduce.RunWorkerAsync();
			else
				sldDetail.Value = obj.Model.faces.Length;
		}

		#endregion

		#region Events

		#region sld

		private void sldDetail_DragStarted(object sender, DragStartedEventArgs e) { }

		private void sldDetail_DragCompleted(object sender, DragCompletedEventArgs e) { }

		/// <summary>
		/// Only the latest request is kept, so values passed while dragging during a running job
		/// are skipped.
		/// </summary>
		private void sldDetail_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			lastDetailRequested = (int)sldDetail.Value;
			if (!backgroundReduce.IsBusy)
			{
				backgroundReduce.RunWorkerAsync();
			}
		}

		#endregion

		#region btn

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.NavigationService.GoBack();
		}

		/// <summary>
		/// A missing pack, type or category is created as "Custom" and chained under its parent, so
		/// the new object always has a full place in the library.
		/// </summary>
		private void btnContinue_Click(object sender, RoutedEventArgs e)
		{
			// Create pack when none is selected (if it has been selected, it will be used)
			if (parent.objPack == null)
			{
				var pack = new DALRITOPack()
				{
					name = "Custom"
				};
				Library.Instance.DALRITOPacks.Add(pack);
				parent.objPack = pack;
			}
			if (parent.objType == null)
			{
				var type = new DALRITOObjectType()
				{
					name = "Custom"
				};
				parent.objPack.DALRITOObjectTypes.Add(type);
				parent.objType = type;
			}
			if (parent.objCategory == null)
			{
				var cat = new DALRITOObjectCategory()
				{
					name = "Custom"
				};
				parent.objType.DALRITOObjectCategories.Add(cat);
				parent.objCategory = cat;
			}

			// Open editor on a new object, replacing none
			parent.Object = null;
			var nextPage = new Editor(parent, obj);
			nextPage.Save();
			this.NavigationService.Navigate(nextPage);
		}

		#endregion

		/// <summary>
		/// Models needing no reduction skip this page and go straight to the editor.
		/// </summary>
		private void Inspector_Loaded(object sender, RoutedEventArgs e)
		{
			// Low detail imports don't need to be reduced
			if (memos.Last().Value.FacesCount <= SKIP_REDUCTION_THRESH)
				btnContinue_Click(null, null);
		}

		#endregion
	}
}
