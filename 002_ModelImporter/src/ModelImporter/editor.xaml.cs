/*
 * Edits a working copy of one library object in three tabs: attributes, look (colour, opacity and
 * scale) and colliders. After each change it rebuilds the 3D preview in the parent window's
 * display. The constructor copies the object, snapshots its colliders and sizes the collider
 * sliders from the mesh bounding box. CreateDisplay clears and refills parent.display3D.objects
 * from that copy every time a slider, colour, tab, collider list or selection changes. Save bakes
 * the current scale into the model and colliders, renders a thumbnail, files the copy under its
 * pack, type and category, and saves the library. MassConverter turns the float mass into "x.x
 * lbs" text and back for the mass box.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.DirectX.Direct3D;
using System.Windows.Controls.Primitives;
using LevelBuilder;
using System.Drawing;

namespace ModelImporter
{	
	/// <summary>
	/// Interaction logic for editor.xaml
	/// </summary>
	public partial class Editor : Inspector
	{
		/// <summary>
		/// Tab indexes compared with tabControl1.SelectedIndex. Save, btnReset_Click and
		/// CreateDisplay use them to pick per-tab behaviour.
		/// </summary>
		private const int TAB_CUSTOMIZE = 1;
		private const int TAB_COLLIDERS = 2;
		private const int TAB_ATTRIBUTES = 0;
		
		/// <summary>
		/// Every change handler sets this together with enabling btnSave.
		/// </summary>
		bool isModified = false;
		/// <summary>
		/// Guards txtMass_SelectionChanged against re-entry, because setting SelectionStart or
		/// SelectionLength inside it raises SelectionChanged again.
		/// </summary>
		private bool enableMassSelValidation = true;
        private readonly LibraryWindow parent;

        /// <summary>
        /// The object as it was when the editor opened; edits go to attributes, and the attributes
        /// reset reads back from this.
        /// </summary>
        public readonly DALRITOObject sourceObject;

		/// <summary>
		/// Snapshot of the copy's collider references at construction. btnReset_Click maps a
		/// collider to its source by index in this array, so colliders added later are not found.
		/// </summary>
		private readonly Collider[] originalColliders;
		
		/// <summary>
		/// Edits are made on a copy, so sourceObject keeps the values that reset restores.
		/// </summary>
		public Editor(LibraryWindow parent, DALRITOObject obj)
		{
            this.parent = parent;
            sourceObject = obj;
            attributes = new DALRITOObject(obj);
            attributes.PropertyChanged += delegate { isModified = true; btnSave.IsEnabled = true; };
            // ToArray fixes the snapshot, so later adds and removes in Colliders do not change it.
            originalColliders = attributes.Colliders.ToArray();
            objPack = parent.objPack;
            objType = parent.objType;
            objCategory = parent.objCategory;
			InitializeComponent();

			tabControl1.SelectionChanged += tabControl1_SelectionChanged;
			DataObject.AddPastingHandler(txtMass, txtMass_Pasting);
			
			// Adding or removing a collider redraws the preview through
			// colliders_CollectionChanged.
			attributes.Colliders.CollectionChanged += colliders_CollectionChanged;

			// estimate bounding box using all verticies
			Vector3 verticiesMin = attributes.Model.verts.Any() ? attributes.Model.verts.Aggregate(Vector3.Minimize) : Vector3.zeros();
			Vector3 verticiesMax = attributes.Model.verts.Any() ? attributes.Model.verts.Aggregate(Vector3.Maximize) : Vector3.zeros();
			Vector3 size = verticiesMax - verticiesMin;
			Vector3 center = (verticiesMax + verticiesMin) / 2;
			double maxSize = Math.Max(Math.Max(size[0], size[1]), size[2]);

			// initialize slider values
			sldCollPX.Maximum = verticiesMax[0];
			// Each position slider spans the box on its axis, with 20% and 1% steps; a 2-unit
			// width gives steps of 0.4 and 0.02.
			sldCollPX.Minimum = verticiesMin[0];
			sldCollPX.LargeChange = size[0] * 0.20;
			sldCollPX.SmallChange = size[0] * 0.01;

			sldCollPY.Maximum = verticiesMax[1];
			sldCollPY.Minimum = verticiesMin[1];
			sldCollPY.LargeChange = size[1] * 0.20;
			sldCollPY.SmallChange = size[1] * 0.01;

			sldCollPZ.Maximum = verticiesMax[2];
			sldCollPZ.Minimum = verticiesMin[2];
			sldCollPZ.LargeChange = size[2] * 0.20;
			sldCollPZ.SmallChange = size[2] * 0.01;

			// Size sliders reach twice the largest extent, so maxSize 4 gives a maximum of 8 with
			// steps of 1.6 and 0.08.
			sldCollSX.Maximum = maxSize * 2.0;
			sldCollSX.LargeChange = sldCollSX.Maximum * 0.20;
			sldCollSX.SmallChange = sldCollSX.Maximum * 0.01;

			sldCollSY.Maximum = maxSize * 2.0;
			sldCollSY.LargeChange = sldCollSY.Maximum * 0.20;
			sldCollSY.SmallChange = sldCollSY.Maximum * 0.01;

			sldCollSZ.Maximum = maxSize * 2.0;
			sldCollSZ.LargeChange = sldCollSZ.Maximum * 0.20;
			sldCollSZ.SmallChange = sldCollSZ.Maximum * 0.01;

			sldOpacity.Value = 0;
			// A scale slider value of 0 means CurrentScale is e^0 = 1, so the model is unscaled.
			sldScale.Value = 0;
			colorPicker.Color = new global::Serialization.Color(1, 0.5f, 0.5f, 0.5f);

			// reset camera to bounding box of model mesh
			parent.display3D.ResetView(center, size);
		}

		// LevelBuilder fields

		public DALRITOObject attributes { get; set; }
		public DALRITOPack objPack { get; set; }
		public DALRITOObjectType objType { get; set; }
		public DALRITOObjectCategory objCategory { get; set; }

		/// <summary>
		/// Refuses to save a moveable object with no colliders, switching to the colliders tab
		/// instead; nothing is changed in that case.
		/// </summary>
		public void Save()
		{
			if (!attributes.Colliders.Any() && attributes.Physics.Moveable)
			{
				System.Windows.MessageBox.Show(parent, "Moveable objects should have at least one collider", "Collider not defined", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				tabControl1.SelectedIndex = TAB_COLLIDERS;
				return;
			}

		    try
		    {
		        // The thumbnail comes from rendering the current coloured and scaled model, then
		        // resizing it to 128 by 128.
		        attributes.Thumbnail = new LevelBuilder.Image(parent.display3D.GetImage(CreateModelDisplay())
		            .ResizeImage(new System.Drawing.Size(128, 128)));
		        attributes.Model = GetCurrentModel();
		        // Replacing Colliders raises no CollectionChanged, so the handler is moved from
		        // the old collection to the new one to keep redraws working.
		        attributes.Colliders.CollectionChanged -= colliders_CollectionChanged;
		        attributes.Colliders = new ObservableCollection<Collider>(
		            attributes.Colliders.Select(c => c.Apply(CurrentScale)));
		        attributes.Colliders.CollectionChanged += colliders_CollectionChanged;
		        // The scale is now part of the model and colliders, so its slider returns to its
		        // default while the view keeps its zoom.
		        float zoom = parent.display3D.zoom;
		        sldScale.Value = 0;
		        parent.display3D.zoom = zoom;

		        // When the copy's pack, type and category are unchanged and point to the parent's
		        // current category, the object is replaced in place, or appended if the parent's
		        // object is not in the list.
		        if (objPack != null && objType != null && objCategory != null && ReferenceEquals(parent.objCategory, objCategory))
		        {
		            int i = parent.objCategory.DALRITOObjects.IndexOf(parent.Object);
		            if (i < 0)
		            {
		                parent.objCategory.DALRITOObjects.Add(attributes);
		            }
		            else
		            {
		                parent.objCategory.DALRITOObjects[i] = attributes;
		            }
		        }
		        else
		        {
		            // Otherwise any missing pack, type or category is created from the combo box
		            // text. The object moves from the parent's category to the chosen one, and the
		            // parent's selection follows it.
		            if (objPack == null)
		            {
		                objPack = new DALRITOPack
		                {
		                    name = cmbAttrPack.Text
		                };
		                Library.Instance.DALRITOPacks.Add(objPack);
		            }
		            if (objType == null)
		            {
		                objType = new DALRITOObjectType
		                {
		                    name = cmbAttrType.Text
		                };
		                objPack.DALRITOObjectTypes.Add(objType);
		            }
		            if (objCategory == null)
		            {
		                objCategory = new DALRITOObjectCategory
		                {
		                    name = cmbAttrCategory.Text
		                };
		                objType.DALRITOObjectCategories.Add(objCategory);
		            }
		            objCategory.DALRITOObjects.Add(attributes);
		            parent.objCategory.DALRITOObjects.Remove(parent.Object);

		            parent.objPack = objPack;
		            parent.objType = objType;
		            parent.objCategory = objCategory;
		        }
		        // The parent now refers to the saved copy, so the next Save finds it with IndexOf.
		        parent.Object = attributes;
		        Library.Instance.Save();
		    }
		    catch (Exception ex)
		    {
		        // DirectoryNotFound, FileNotFound and PathTooLong exceptions derive from
		        // IOException. They must be tested before the IOException branch, or they would
		        // get its message.
		        if (ex is ArgumentException || ex is System.IO.PathTooLongException)
		        {
		            System.Windows.MessageBox.Show("Filename error: " + ex.Message, "Error while saving file",
		                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		        }
		        else if (ex is System.IO.DirectoryNotFoundException || ex is System.IO.FileNotFoundException ||
                    ex is System.UnauthorizedAccessException)
		        {
		            System.Windows.MessageBox.Show(
		                "Could not access the selected file: " + ex.Message, "Error while saving file",
		                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		        }
		        else if (ex is System.IO.IOException)
		        {
		            System.Windows.MessageBox.Show(
		                "An I/O Exception occurred when saving the file: " + ex.Message, "Error while saving file",
		                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		        }
		        else
		        {
		            System.Windows.MessageBox.Show(ex.ToString(), "Error while saving file",
		                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		        }
		    }
		}

		/// <summary>
		/// Handlers added with += do not receive handled routed events, so lstColliders'
		/// SelectionChanged, which it marks handled, does not reach here.
		/// </summary>
		void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// We only want to adjust the 3D stuff when the user has selected a different tab
			if (e.AddedItems.Count == 0) return;
			CreateDisplay();
		}

		/// <summary>
		/// Resets only the current tab. On the attributes tab, name, mass, moveable and tags come
		/// from sourceObject, and pack, type and category come from the parent. On the look tab,
		/// the sliders and colour go back to defaults. On the colliders tab, the selected collider
		/// is reset.
		/// </summary>
		private void btnReset_Click(object sender, RoutedEventArgs e)
		{
			switch (tabControl1.SelectedIndex)
			{
				case TAB_ATTRIBUTES:
					attributes.name = sourceObject.name;
					objPack = parent.objPack;
					objType = parent.objType;
					objCategory = parent.objCategory;
					attributes.Physics.Mass = sourceObject.Physics.Mass;
					attributes.Physics.Moveable = sourceObject.Physics.Moveable;
					attributes.Tags = new ObservableCollection<Tags>(sourceObject.Tags);
					break;
				case TAB_CUSTOMIZE:
					sldOpacity.Value = 0;
					sldScale.Value = 0;
					colorPicker.Color = new global::Serialization.Color(1, 0.5f, 0.5f, 0.5f);
					CreateDisplay();
					break;
				case TAB_COLLIDERS:
					if (lstColliders.SelectedItem != null)
					{
						var c = (Collider) lstColliders.SelectedItem;
						// A collider found in the snapshot resets to the source collider at the
						// same index; a new collider resets from the model.
						int index = Array.IndexOf(originalColliders, c);
						if (index < 0)
						{
							c.Reset(attributes.Model);
						}
						else
						{
							c.Reset(sourceObject.Colliders[index]);
						}
					}
					break;
			}
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			Save();
		}
		
		/// <summary>
		/// The slider is logarithmic: value v gives scale e^v. So 0 gives 1, about 0.693 gives 2
		/// and negative values shrink, and the scale stays above zero.
		/// </summary>
		private float CurrentScale
		{
			get { return (float)Math.Exp(sldScale.Value); }
		}

		private LevelBuilder.Model GetCurrentModel()
		{
			// Both the preview and the saved model come from this colour, opacity and scale
			// applied to the copy's model.
			return attributes.Model.Apply(colorPicker.Color, sldOpacity.Value, CurrentScale);
		}

		/// <summary>
		/// Sets the view transform to move the centre of the scaled mesh to the origin.
		/// CreateDisplay calls it only when the model has faces.
		/// </summary>
		private DisplayObject CreateModelDisplay()
		{
			var model = GetCurrentModel();
			var obj = ModelFormatter.CreateDisplayObject(parent.display3D, model);
			obj.layer = 0;
			// center mesh
			Vector3 center = (model.verts.Aggregate(Vector3.Maximize) + model.verts.Aggregate(Vector3.Minimize)) / 2;
			parent.display3D.ViewXF = Microsoft.DirectX.Matrix.Translation((float) -center.x, (float) -center.y, (float) -center.z);
			return obj;
		}
        
		/// <summary>
		/// Returns early without a device. Otherwise it disposes every display object, then adds
		/// the model on layer 0. On the colliders tab it adds each collider and, for the selected
		/// one, axis handles on layer 1.
		/// </summary>
		internal void CreateDisplay()
		{
            if (parent.display3D.device == null) return;
			parent.display3D.objects.ForEach(o => o.Dispose());
			parent.display3D.objects.Clear();

			if (attributes.Model.faces.Length > 0)
			{
				parent.display3D.objects.Add(CreateModelDisplay());
			}

			if (tabControl1.SelectedIndex == TAB_COLLIDERS)
			{
				// If there is a selected item, put it in the list last
				IEnumerable<Collider> cols;
				if (lstColliders.SelectedItem != null)
				{
					cols = attributes.Colliders.Where(g => g != lstColliders.SelectedItem).Concat(new [] {(Collider)lstColliders.SelectedItem});
				}
				else
				{
					cols = attributes.Colliders;
				}
				foreach (var c in cols)
				{
					// Colliders get the same CurrentScale as the model so they line up with the
					// scaled preview; the last argument flags the selected one.
					var obj = ColliderFormatter.CreateColliderDisplay(parent.display3D, c.Apply(CurrentScale), lstColliders.SelectedItem == c);
					obj.layer = 0;
					parent.display3D.objects.Add(obj);
				}
				if (lstColliders.SelectedItem != null)
				{
					var c = (Collider) lstColliders.SelectedItem;
					// Draw 3d manipulator

					float radius = 0.15f * parent.display3D.zoom;
					Microsoft.DirectX.Vector3 xPos = Microsoft.DirectX.Vector3.Empty, yPos = Microsoft.DirectX.Vector3.Empty, zPos = Microsoft.DirectX.Vector3.Empty;

					// The handle origin is the collider position scaled like the collider itself.
					var pos = new Microsoft.DirectX.Vector3((float)c.position[0] * CurrentScale,
															(float)c.position[1] * CurrentScale,
															(float)c.position[2] * CurrentScale);
					// start with axis aligned offsets
					var xOffs = new Microsoft.DirectX.Vector3(radius, 0, 0);
					var yOffs = new Microsoft.DirectX.Vector3(0, radius, 0);
					var zOffs = new Microsoft.DirectX.Vector3(0, 0, radius);
					// Degrees are converted to radians. In rotation mode, X turns with yaw only, Y
					// stays upright and Z turns with yaw and pitch. In scale mode, all three
					// follow the collider's full rotation.
					switch (colliderTabs.SelectedIndex)
					{
						case 0: // position
							xPos = Microsoft.DirectX.Vector3.Add(pos, xOffs);
							yPos = Microsoft.DirectX.Vector3.Add(pos, yOffs);
							zPos = Microsoft.DirectX.Vector3.Add(pos, zOffs);
							break;
						case 1: // rotation
							var r1 = Microsoft.DirectX.Matrix.RotationYawPitchRoll((float)(c.rotation.y * Math.PI / 180), 0, 0);
							var r2 = Microsoft.DirectX.Matrix.RotationYawPitchRoll((float)(c.rotation.y * Math.PI / 180), (float)(c.rotation.x * Math.PI / 180), 0);
							// X
							xPos = Microsoft.DirectX.Vector3.Add(pos, Microsoft.DirectX.Vector3.TransformNormal(xOffs, r1));
							// Y
							yPos = Microsoft.DirectX.Vector3.Add(pos, yOffs);
							// Z
							zPos = Microsoft.DirectX.Vector3.Add(pos, Microsoft.DirectX.Vector3.TransformNormal(zOffs, r2));
							break;
						case 2: // scale
							Microsoft.DirectX.Matrix rot = Microsoft.DirectX.Matrix.RotationYawPitchRoll((float)(c.rotation.y * Math.PI / 180),
															(float)(c.rotation.x * Math.PI / 180),
															(float)(c.rotation.z * Math.PI / 180));
							// X
							xPos = Microsoft.DirectX.Vector3.Add(pos, Microsoft.DirectX.Vector3.TransformNormal(xOffs, rot));
							// Y
							yPos = Microsoft.DirectX.Vector3.Add(pos, Microsoft.DirectX.Vector3.TransformNormal(yOffs, rot));
							// Z
							zPos = Microsoft.DirectX.Vector3.Add(pos, Microsoft.DirectX.Vector3.TransformNormal(zOffs, rot));
							break;
					}
					var line = new LineDisplayObject();
					line.layer = 1;
					line.lighting = false;
					// X
					line.endpoints.Add(new CustomVertex.PositionColored(pos, Color.Red.ToArgb()));
					line.endpoints.Add(new CustomVertex.PositionColored(xPos, Color.Red.ToArgb()));
					// Y
					line.endpoints.Add(new CustomVertex.PositionColored(pos, Color.Yellow.ToArgb()));
					line.endpoints.Add(new CustomVertex.PositionColored(yPos, Color.Yellow.ToArgb()));
					// Z
					line.endpoints.Add(new CustomVertex.PositionColored(pos, Color.Blue.ToArgb()));
					line.endpoints.Add(new CustomVertex.PositionColored(zPos, Color.Blue.ToArgb()));
					parent.display3D.objects.Add(line);

					float sphRadius = radius / 20;
					// The sphere mesh is built in the callback given to MeshDisplayObject; it
					// captures xPos and sphRadius from this call.
					var xEll = new MeshDisplayObject(parent.display3D, (d, o) =>
					{
						o.mesh = Mesh.Sphere(parent.display3D.device, sphRadius, 8, 8);
						o.xf = Microsoft.DirectX.Matrix.Translation(xPos);
						o.lighting = true;
						o.layer = 1;
						o.material = new Microsoft.DirectX.Direct3D.Material { Diffuse = Color.Red, Ambient = Color.Red };
					});
					parent.display3D.objects.Add(xEll);
					var yEll = new MeshDisplayObject(parent.display3D, (d, o) =>
					{
						o.mesh = Mesh.Sphere(parent.display3D.device, sphRadius, 8, 8);
						o.xf = Microsoft.DirectX.Matrix.Translation(yPos);
						o.lighting = true;
						o.layer = 1;
						o.material = new Microsoft.DirectX.Direct3D.Material { Diffuse = Color.Yellow, Ambient = Color.Yellow };
					});
					parent.display3D.objects.Add(yEll);
					var zEll = new MeshDisplayObject(parent.display3D, (d, o) =>
					{
						o.mesh = Mesh.Sphere(parent.display3D.device, sphRadius, 8, 8);
						o.xf = Microsoft.DirectX.Matrix.Translation(zPos);
						o.lighting = true;
						o.layer = 1;
						o.material = new Microsoft.DirectX.Direct3D.Material { Diffuse = Color.Blue, Ambient = Color.Blue };
					});
					parent.display3D.objects.Add(zEll);
				}
			}			
		}

		/// <summary>
		/// Marks the copy modified and redraws with the new opacity.
		/// </summary>
		private void sldOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			isModified = true;
			btnSave.IsEnabled = true;
			CreateDisplay();
		}

		private void sldScale_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			isModified = true;
			btnSave.IsEnabled = true;
			CreateDisplay();
			// This isn't a variable "value", rather it is a sort of accumulator. It changes based on a difference.
			parent.display3D.zoom *= (float)Math.Exp(e.NewValue - e.OldValue);
		}

		private void colorPicker_ColorChanged(object sender, global::Serialization.Color color)
		{
			isModified = true;
			btnSave.IsEnabled = true;
			CreateDisplay();
		}

        /// <summary>
        /// When the selection range changes, don't let the user select the unit
        /// </summary>
		private void txtMass_SelectionChanged(object sender, RoutedEventArgs e)
		{
            if (enableMassSelValidation)
            {
                enableMassSelValidation = false;
                // The 4 is the length of " lbs". For "12.5 lbs" (length 8), len is 4: a caret at 6
                // moves to 4, and a selection from 2 of length 5 is cut to length 2.
                int len = Math.Max(0, txtMass.Text.Length - 4);
                /* If the selection starts inside the 'lbs', move it to before the 'lbs' */
                if (txtMass.SelectionStart > len)
                {
                    txtMass.SelectionStart = len;
                    txtMass.SelectionLength = 0;
                }
                /* If the selection extends into the 'lbs', shorten it so that the unit is not selected */
                else if (txtMass.SelectionStart + txtMass.SelectionLength > len)
                {
                    txtMass.SelectionLength = len - txtMass.SelectionStart;
                }
                enableMassSelValidation = true;
            }
        }

		private void txtMass_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
            // Rejects any input holding a character other than a digit or '.'. Several dots still
            // get through and are caught by TryParse on focus loss.
            e.Handled = e.Text.ToCharArray().Any(c => (c < '0' || c > '9') && c != '.');
		}

        private void txtMass_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            /* Space is not included in the key pass list above, but it is implicitly allowed and would cause
             * the txtMass.Text property to be flagged as unset 
             */
            if (e.Key == Key.Space)
                e.Handled = true;
        }

		private void txtMass_LostFocus(object sender, RoutedEventArgs e)
		{
			var convert = new MassConverter();
			// Text that does not parse is replaced from the bound value. Parsed text is written
			// back to the bound mass.
			if (convert.ConvertBack(txtMass.Text, null, null, null) == DependencyProperty.UnsetValue)
			{
				// Don't let invalid (unset) values be set, reset text instead.
				txtMass.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
			}
			else
			{
				txtMass.GetBindingExpression(TextBox.TextProperty).UpdateSource();
			}
		}

		// This exists due to a bug where it will check IsFocused, it is very important
		// it be before the pasted text is updated
		private void txtMass_Pasting(object sender, DataObjectPastingEventArgs e)
		{
			// The default paste is always cancelled. Parseable text replaces the whole box, so
			// pasting "3.5" gives "3.5 lbs"; non-text data gives null, which fails to parse,
			// leaving the box unchanged.
			var text = e.DataObject.GetData(DataFormats.Text) as string;
			e.CancelCommand();
			var convert = new MassConverter();
			var value = convert.ConvertBack(text, null, null, null);
			if (value != DependencyProperty.UnsetValue)
			{
				txtMass.Text = value + " lbs";
			}
		}

		private void colliders_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			CreateDisplay();
		}

		private void lstColliders_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			CreateDisplay();
			// Marking it handled stops it bubbling to tabControl1's SelectionChanged handler.
			e.Handled = true;
		}

		private void btnNewCollider_Click(object sender, RoutedEventArgs e)
		{
			// Adding the collider already redraws through CollectionChanged; selecting it redraws
			// again with its handles.
			var c = new Collider(attributes.Model);
			attributes.Colliders.Add(c);
			lstColliders.SelectedItem = c;
			// The template must be applied before FindName can find the named ScrollViewer;
			// scrolling to the bottom shows the new entry.
			lstColliders.ApplyTemplate();
			((ScrollViewer)lstColliders.Template.FindName("scrollView", lstColliders)).ScrollToBottom();
		}
		
		private void cmbColliderShape_GotFocus(object sender, RoutedEventArgs e)
		{
			// The combo box's Tag holds its row, so focusing the shape box selects that collider.
			var cmb = (ComboBox)sender;
			var item = (ListViewItem)cmb.Tag;
			item.IsSelected = true;
		}

		private void lblRemoveCollider_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// The label's Tag holds its row, whose Content is the collider; removing it triggers a
			// redraw.
			attributes.Colliders.Remove((Collider) ((ListViewItem) ((Label) sender).Tag).Content);
		}

        /**
         * This prevents the user from entering the editor page multiple times in the Library Window's navigation journal
         * which would cause the user to require more than one click of the 'back' button to return to the library window.
         */
        private void editor_Loaded(object sender, RoutedEventArgs e)
        {
            // RemoveBackEntry drops the newest entry per call, so the loop empties the whole back
            // journal.
            while (this.NavigationService.CanGoBack)
            {
                this.NavigationService.RemoveBackEntry();
            }
        }
	}

	/// <summary>
	/// Convert casts to float and uses one decimal, so 12.34 shows as "12.3 lbs". ConvertBack
	/// strips a trailing " lbs" and parses with the current culture. Null or unparseable text gives
	/// UnsetValue, which callers treat as invalid.
	/// </summary>
	[ValueConversion(typeof(float), typeof(string))]
	public class MassConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return ((float)value).ToString("F1") + " lbs";
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var str = value as string;
			if (str != null && str.EndsWith(" lbs"))
			{
				str = str.Substring(0, str.Length - 4);
			}
			float f;
			if (float.TryParse(str, out f))
			{
				return f;
			}
			else
			{
				return DependencyProperty.UnsetValue;
			}
		}
	}
}
