using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;
using NorveBex.Controls.Forms.Style;
namespace solmerel.NET.Common.Components
{
	/// <summary>
	/// Designer for RunStopButton
	/// </summary>
	/// <exclude/>
	public class RunStopButtonDesigner : ControlDesigner
	{
		/// <summary>
		/// The Text and BackColor properties are hidden from the designer because StateChanged sets
		/// both from the current state and would overwrite any designer value.
		/// </summary>
		protected override void PostFilterProperties(System.Collections.IDictionary properties)
		{
			properties.Remove( "Text" );
			properties.Remove( "BackColor" );
		}
	}

	/// <summary>
	/// Button that toggles between a run and a stop state.
	/// </summary>
	[DesignerAttribute( typeof( RunStopButtonDesigner ) )]
	[ToolboxBitmap( typeof( RunStopButton ) )]
	public class RunStopButton : NorveBexImageButton
	{
		
		#region Public Events

		/// <summary>
		/// delegate for the run event.
		/// </summary>
		public delegate void RunHandler();
		/// <summary>
		/// event fired when run is clicked.
		/// </summary>
		[Category( "Action" )]
			[Description( "Occurs when run is clicked." )]
		public event RunHandler OnRun;

		/// <summary>
		/// delegate for the stop event.
		/// </summary>
		public delegate void StopHandler();
		/// <summary>
		/// event fired when stop is clicked.
		/// </summary>
		[Category( "Action" )]
			[Description( "Occurs when stop is clicked." )]
		public event StopHandler OnStop;
		#endregion

		#region Public Properties
		/// <summary>
		/// Get/set the state for the control.
		/// </summary>
		[CLSCompliant( false )]
			[DefaultValue( RunStopButtonStates.Run )]
			[Localizable( false )]
			[Category( "Appearance" )]
			[Description( "Specifies the current state for the custom progressbar." )]
		public RunStopButtonStates State
		{
			get
			{
				return nState;
			}
			// Every setter below calls StateChanged, so BackColor and Text always match the
			// current state and its colour and text settings.
			set
			{
				nState = value;
				StateChanged();
			}
		}

		/// <summary>
		/// Get/set the background color for the run state.
		/// </summary>
		[Category( "Appearance" )]
			[Description( "Background color for run button." )]
		public System.Drawing.Color ColorRun
		{
			get
			{
				return colorRun;
			}
			set
			{
				colorRun = value;
				StateChanged();
			}
		}

		/// <summary>
		/// Get/set the background color for the stop state.
		/// </summary>
		[Category( "Appearance" )]
			[Description( "Background color for stop button." )]
		public System.Drawing.Color ColorStop
		{
			get
			{
				return colorStop;
			}
			set
			{
				colorStop = value;
				StateChanged();
			}
		}


		/// <summary>
		/// Get/set the display text for the run state.
		/// </summary>
		[Localizable( true )]
			[Category( "Appearance" )]
			[Description( "Text label for run action." )]
		public string TextRun
		{
			get
			{
				return sRun;
			}
			set
			{
				sRun = value;
				StateChanged();
			}
		}

		/// <summary>
		/// Get/set the display text for the stop state.
		/// </summary>
		[Localizable( true )]
			[Category( "Appearance" )]
			[Description( "Text label for stop action." )]
		public string TextStop
		{
			get
			{
				return sStop;
			}
			set
			{
				sStop = value;
				StateChanged();
			}
		}
		#endregion
		#region Protected Properties

		[CLSCompliant( false )]
			protected Color colorRun = Color.LightGreen;
		[CLSCompliant( false )]
			protected Color colorStop = Color.IndianRed;

		protected string sRun = "Run";
		protected string sStop = "Stop";
		protected RunStopButtonStates nState;
		#endregion
		#region Construction and disposal

		/// <summary>
		/// Constructor
		/// </summary>
		public RunStopButton()
			: base()
		{
			InitializeComponent();
			// This goes through the State property, not the field, so StateChanged applies the run
			// colour and text at construction.
			this.State = RunStopButtonStates.Run;
		}

		/// <summary>
		/// Update the UI with the new data.
		/// </summary>
		protected void StateChanged()
		{
			// Any state other than Run shows the stop colour and text.
			if( nState == RunStopButtonStates.Run )
			{
				this.BackColor = colorRun;
				this.Text = sRun;
			}
			else
			{
				this.BackColor = colorStop;
				this.Text = sStop;
			}

			Invalidate();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Fire the event for the state transition.
		/// </summary>
		protected void FireEvent()
		{
			// This is called before the state flips, so a click while in Run raises OnRun, and the
			// handlers still see the old State.
			if( nState == RunStopButtonStates.Run )
			{
				if( OnRun != null )
					OnRun();
			}
			else
			{
				if( OnStop != null )
					OnStop();
			}
		}

		/// <summary>
		/// On click handler.
		/// </summary>
		/// <param name="e">Supplied argumets</param>
		protected override void OnClick( EventArgs e )
		{
			// A disabled button neither raises OnRun or OnStop nor toggles its state, but
			// base.OnClick still raises Click.
			if( Enabled )
			{
				FireEvent();
				if( nState == RunStopButtonStates.Run )
					State = RunStopButtonStates.Stop;
				else
					State = RunStopButtonStates.Run;
			}
			base.OnClick( e );
		}
		
		private System.ComponentModel.Container components = null;
	}
}
