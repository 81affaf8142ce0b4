/*
 * Holds one Sensor_Ex for a WPF sensor view, plus four flags that tell the view what it may do.
 * Edit and New switch to edit mode (Editable false, Editing true, CanSave true), and EndEdit
 * switches back to view mode. The sensor constructor starts in view mode with CanDelete true.
 * Commands are built on first use and then cached.
 */
using BririLor;
using System.Windows;
using System.Windows.Input;

namespace BriveTec.ViewModels
{
	/// <summary>
	/// Deriving from DependencyObject lets the view bind to these properties and be notified when
	/// they change.
	/// </summary>
	public class SensorCtrlVM : DependencyObject
	{
		public static readonly DependencyProperty SensorProperty =
		DependencyProperty.Register("Sensor",
		typeof(Sensor_Ex), typeof(SensorCtrlVM));

		public static readonly DependencyProperty EditableProperty =
		DependencyProperty.Register("Editable",
		typeof(bool), typeof(SensorCtrlVM), new PropertyMetadata(false));

		public static readonly DependencyProperty EditingProperty =
		DependencyProperty.Register("Editing",
		typeof(bool), typeof(SensorCtrlVM), new PropertyMetadata(false));

		public static readonly DependencyProperty CanSaveProperty =
		DependencyProperty.Register("CanSave",
		typeof(bool), typeof(SensorCtrlVM), new PropertyMetadata(false));

		public static readonly DependencyProperty CanDeleteProperty =
		DependencyProperty.Register("CanDelete",
		typeof(bool), typeof(SensorCtrlVM), new PropertyMetadata(false));

		public SensorCtrlVM()
		{
		}

		public SensorCtrlVM(Sensor_Ex s)
			: this()
		{
			// SetCurrentValue changes the value while leaving any binding set on the property in
			// place, which SetValue would replace.
			SetCurrentValue(SensorProperty, s);
			SetCurrentValue(EditableProperty, true);
			SetCurrentValue(EditingProperty, false);
			SetCurrentValue(CanDeleteProperty, true);
		}

		/// <summary>
		/// Sensor stays null and every flag keeps its registered default of false, so the view can
		/// neither edit, save nor delete.
		/// </summary>
		public static SensorCtrlVM NoSensor()
		{
			SensorCtrlVM svm = new SensorCtrlVM();

			return svm;
		}

		public Sensor_Ex Sensor
		{
			get { return (Sensor_Ex)GetValue(SensorProperty); }
			set { SetValue(SensorProperty, value); }
		}

		public bool Editable
		{
			get { return (bool)GetValue(EditableProperty); }
			set { SetValue(EditableProperty, value); }
		}

		public bool Editing
		{
			get { return (bool)GetValue(EditingProperty); }
			set { SetValue(EditingProperty, value); }
		}

		public bool CanSave
		{
			get { return (bool)GetValue(CanSaveProperty); }
			set { SetValue(CanSaveProperty, value); }
		}

		public bool CanDelete
		{
			get { return (bool)GetValue(CanDeleteProperty); }
			set { SetValue(CanDeleteProperty, value); }
		}

		/// <summary>
		/// Only the flags are reset, and Sensor is not touched, so whichever object Edit or New put
		/// there stays current.
		/// </summary>
		public void EndEdit()
		{
			SetCurrentValue(CanSaveProperty, false);
			SetCurrentValue(EditableProperty, true);
			SetCurrentValue(EditingProperty, false);
		}

		private ICommand _EditCmd;

		public ICommand EditCommand
		{
			get { return _EditCmd ?? (_EditCmd = new CommandHandler(() => Edit(), true)); }
		}

		public void Edit()
		{
			// Edits go to a new Sensor_Ex filled by Copy from the current one, and that new object
			// replaces Sensor.
			Sensor_Ex s2 = new Sensor_Ex();
			s2.Copy(Sensor);
			SetCurrentValue(SensorProperty, s2);

			SetCurrentValue(CanSaveProperty, true);
			SetCurrentValue(EditableProperty, false);
			SetCurrentValue(EditingProperty, true);
		}

		private ICommand _NewCmd;

		public ICommand NewCommand
		{
			get { return _NewCmd ?? (_NewCmd = new CommandHandler(() => New(), true)); }
		}

		public void New()
		{
			// Unlike Edit, nothing is copied, so the view starts from a blank sensor.
			Sensor_Ex s = new Sensor_Ex();
			SetCurrentValue(SensorProperty, s);

			SetCurrentValue(CanSaveProperty, true);
			SetCurrentValue(EditableProperty, false);
			SetCurrentValue(EditingProperty, true);
		}

		/// <summary>
		/// Sets a fixed sample sensor and leaves every flag as it was.
		/// </summary>
		private void FillDbgData()
		{
			Sensor_Ex s = new Sensor_Ex()
			{
				_Name = "Front Door Sensor (sample)",
				_DeviceId = "40001076",
				_Bidirectional = true,
				_Notes = "Some notes regarding this sensor",
				_IntervalLength = 3600,
				_ReverseInOut = false
			};

			SetCurrentValue(SensorProperty, s);
		}
	}
}
