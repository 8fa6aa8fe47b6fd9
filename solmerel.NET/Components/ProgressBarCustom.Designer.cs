#region Using Directives

using System;
using System.Drawing;
using System.Threading;

using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;

#endregion

namespace solmerel.NET.Components
{
    #region ProgressBarCustom

    [Designer(typeof(solmerel.NET.Components.ProgressBarCustomDesigner))]
    [ToolboxBitmap(typeof(solmerel.NET.Components.ProgressBarCustom))]
	public class ProgressBarCustom : System.Windows.Forms.Panel
    {
        #region Erzeugter Code

        private const System.SByte c_ActionRetangle = 100;
        private const System.SByte c_ProgressIncrement = 1;

        private System.Windows.Forms.Label lblCurrentStatus;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private volatile System.SByte _Percentage = 0;
        private volatile System.SByte _PreviousPercentage = 0;
        private volatile System.SByte _ProgressIncrement = 1;
        private volatile System.Boolean _ClearProgress = false;
        private volatile System.Boolean _Changed = false;
        private System.Int64 _Step = 10;
        private System.Int64 _Value;
        private System.Int64 _MinValue;
        private System.Int64 _MaxValue = 100;
        private ProgressSteppingType _ProgressStepping;
        private System.Drawing.Color _ColorStart = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
        private System.Drawing.Color _ColorEnd = System.Drawing.Color.FromArgb(253, 104, 2);
        
        
        
        private System.Drawing.Rectangle _rProgress;
        private ActionTimer _ActionTimer;



        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCurrentStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCurrentStatus
            // 
            this.lblCurrentStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom));
            this.lblCurrentStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCurrentStatus.Location = new System.Drawing.Point(152, -1);
            this.lblCurrentStatus.Name = "lblCurrentStatus";
            this.lblCurrentStatus.Size = new System.Drawing.Size(48, 16);
            this.lblCurrentStatus.TabIndex = 0;
            this.lblCurrentStatus.Text = "0 %";
            this.lblCurrentStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressBarCustom
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.lblCurrentStatus);
            this.Size = new System.Drawing.Size(344, 16);
            this.SizeChanged += new System.EventHandler(this.ProgressBarCustom_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProgressBarCustom_Paint);
            this.ResumeLayout(false);

        }


		#endregion


        #region Komponente
        #region Felder


        #endregion


        #region Eigenschaften


        #region Progress Props

        /// <summary>
        /// Ruft die Art der Fortschrittsanzeige ab oder legt sie fest.
        /// </summary>
        [Category("Progress"), Description("Specifies if the ProgressBar shows only a percentage Value, or the Value between the Min and the Max range.\nOr the ProgressBar animates itself like an Action Status."), DefaultValue(ProgressSteppingType.Value), Localizable(false)]
        public ProgressSteppingType ProgressStepping
        {
            get { return _ProgressStepping; }
            set
            {
                _ProgressStepping = value;
                if (!this.DesignMode)
                {
                    this.SteppingChanged();
                }
            }
        }

        private void SteppingChanged()
        {
            switch (_ProgressStepping)
            {
                case ProgressSteppingType.Percent:
                    _Value = (System.Int64)System.Math.Round(((System.Double)(_Value - _MinValue) / (System.Double)(_MaxValue - _MinValue)) * 100);
                    _MaxValue = 100;
                    _MinValue = 0;
                    break;
                case ProgressSteppingType.Value:
                    if (_Value <= _MinValue)
                    {
                        _Value = _MinValue;
                    }
                    if (_Value >= _MaxValue)
                    {
                        _Value = _MaxValue;
                    }
                    break;
                case ProgressSteppingType.Action:
                    lblCurrentStatus.Visible = false;
                    break;
                default:
                    break;
            }
            if (_ProgressStepping != ProgressSteppingType.Action)
            {
                _ActionTimer.Enabled = false;
                lblCurrentStatus.Visible = true;
            }
        }

        /// <summary>
        /// Ruft den einzustellenden ProgressBar-Status oder Wert ab oder legt ihn fest.
        /// </summary>
        [Category("Progress"), Description("The current Value for the ProgressBar.")]
        public System.Int64 Value
        {
            get { return _Value; }
            set
            {
                switch (_ProgressStepping)
                {
                    case ProgressSteppingType.Percent:
                        if (value > 100)
                        {
                            throw new System.ArgumentException("Der Wert muss sich zwischen 0 und 100 befinden!", "Value");
                        }
                        _Percentage = System.Convert.ToSByte(_Value = value);
                        break;
                    case ProgressSteppingType.Value:
                        if (value < _MinValue || value > this.MaxValue)
                        {
                            throw new System.ArgumentException("Der Wert muss sich zwischen MinValue oder MaxValue befinden.", "Value");
                        }
                        _Percentage = (System.SByte)System.Math.Round(((System.Double)(value - _MinValue) / (System.Double)(_MaxValue - _MinValue)) * 100);
                        break;
                    default:
                        break;
                }
                _Value = value;
                if (_ProgressStepping != ProgressSteppingType.Action)
                {
                    lblCurrentStatus.Text = string.Format("{0} %", _Percentage.ToString());
                    if (this.Parent != null)
                    {
                        if (this.Parent.Handle.ToInt64() > 0)
                        {
                            this.Parent.Invoke(new _ProgressDelegate(this.SetProgress));
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Ruft den Betrag ab oder legt den Betrag fest, mit dem der ProgressBar-Status erhöht werden soll.
        /// </summary>
        [Category("Progress"), Description("The amount of Increment when the PerformStep method is called.")]
        public System.Int64 Step
        {
            get { return _Step; }
            set { _Step = (value < _MaxValue ? value : _MaxValue); }
        }

        /// <summary>
        /// Ruft den Wert ab, der die untere Grenze der ProgressBar kennzeichnet, oder legt ihn fest.
        /// </summary>
        [Category("Progress"), Description("The Min Range for the Prorgessbar Progress.")]
        public System.Int64 MinValue
        {
            get { return _MinValue; }
            set
            {
                if (_ProgressStepping == ProgressSteppingType.Value)
                {
                    if (value >= _MaxValue)
                    {
                        throw new System.ArgumentException("Der Wert muss kleiner als MaxValue sein.", "MinValue");
                    }
                    _MinValue = value;
                    if (_Value <= _MinValue)
                    {
                        _Value = _MinValue;
                    }
                    this.Value = _Value;
                }
            }
        }

        /// <summary>
        /// Ruft den Wert ab, der die obere Grenze der ProgressBar kennzeichnet, oder legt ihn fest.
        /// </summary>
        [Category("Progress"), Description("The Max Range for the Prorgessbar Progress.")]
        public System.Int64 MaxValue
        {
            get { return _MaxValue; }
            set
            {
                if (_ProgressStepping == ProgressSteppingType.Value)
                {
                    if (value <= _MinValue)
                    {
                        throw new System.ArgumentException("Der Wert muss größer als MinValue sein.", "MaxValue");
                    }
                    _MaxValue = value;
                    if (_Value >= _MaxValue)
                    {
                        _Value = _MaxValue;
                    }
                    this.Value = _Value;
                }
            }
        }

        /// <summary>
        /// Sets the Movement Progress on or off
        /// </summary>
        [Category("Progress"), Description("Sets the Movement Progress on or off.")]
        public System.Boolean PerformActionProgress
        {
            get { return _ActionTimer.Enabled; }
            set
            {
                if (_ProgressStepping == ProgressSteppingType.Action)
                {
                    if (value)
                    {
                        _ActionTimer.Start(this.CreateGraphics(), 10);
                    }
                    else
                    {
                        this.ClearProgress();
                    }
                }
            }
        }

        /// <summary>
        /// Ruft die Color Where the ProgressBar Begins ab oder legt diese fest
        /// </summary>
        [Category("Progress"), Description("The Color where the ProgressBar begins.")]
        public System.Drawing.Color ColorStart
        {
            get { return _ColorStart; }
            set { _ColorStart = value; }
        }


        /// <summary>
        /// Ruft die Color Where the ProgressBar Ends ab oder legt diese fest
        /// </summary>
        [Category("Progress"), Description("The Color where the ProgessBar ends.")]
        public System.Drawing.Color ColorEnd
        {
            get { return _ColorEnd; }
            set { _ColorEnd = value; }
        }


        #endregion

        #endregion


        #region Konstruktoren
       
            /// <summary>
            /// Initialisiert eine Instanz der ProgressBarCustom-Klasse.
            /// </summary>
            public ProgressBarCustom(IContainer container)
            {
                //
                // Erforderlich für die Windows.Forms-Klassenstruktur.
                //
                ///<remarks>
                ///<para>
                ///	<para>System.ComponentModel.Container.Add(System.ComponentModel.IComponent component)</para>
                /// <para>Fügt das angegebene Componenet in den System.ComponentModel.Container.Components Object ein.</para>
                /// <para></para>
                /// <para>Parameter: <c>component</c> - Das hinzuzufügende Component</para>
                /// </para></remarks>
                container.Add(this);


                InitializeComponent();
                _ActionTimer = new ActionTimer();
                _ActionTimer.Callback = new System.Threading.TimerCallback(this.ActionTimer_Tick);
                setStyle();
                
            }
       
            /// <summary>
            /// Initialisiert eine Instanz der ProgressBarCustom-Klasse.
            /// </summary>
            public ProgressBarCustom()
            {
                //
                // Erforderlich für die Windows.Forms-Klassenstruktur.
                //

                InitializeComponent();
                _ActionTimer = new ActionTimer();
                _ActionTimer.Callback = new System.Threading.TimerCallback(this.ActionTimer_Tick);
                setStyle();
            }        
        #endregion

        #region Methoden

        private void setStyle()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
        }

        

        /// <summary>
        /// Erhöht den von der Schrittweite angegebenen Wert. (System.Int64 Step)
        /// Erhöht den Wert, Percentage.
        /// Zeichnet den Progressbalken neu.
        /// </summary>
        /// <remarks>
        /// <para>Erhöht den von der Schrittweite angegebenen Wert. (System.Int64 Step)</para>
        /// <para>Erhöht den Wert, Percentage.</para>
        /// <para>Zeichnet den Progressbalken neu.</para>
        /// </remarks>
        public void PerformStep()
        {
            switch (_ProgressStepping)
            {
                case ProgressSteppingType.Percent:
                    _Percentage = System.Convert.ToSByte(this._Value += (this._Value + this._Step <= 100 ? this._Step : (100 - this._Percentage)));
                    break;
                case ProgressSteppingType.Value:
                default:
                    if (this._Value + _Step < this._MaxValue)
                    {
                        this._Percentage = (System.SByte)System.Math.Round(((System.Double)(this._Value - this._MinValue + this._Step) / (System.Double)(_MaxValue - _MinValue)) * 100);
                        this._Value += this._Step;
                    }
                    else
                    {
                        this._Percentage = 100;
                        this._Value = _MaxValue;
                    }
                    break;
            }
            this.lblCurrentStatus.Text = string.Format("{0} %", this._Percentage.ToString());
            if (this.Parent != null)
            {
                if (this.Parent.Handle.ToInt64() > 0)
                {
                    this.Parent.Invoke(new _ProgressDelegate(this.SetProgress));
                }
            }
        }

        public void ClearProgress()
        {
            if (this._Percentage > 0)
            {
                if (_ProgressStepping == ProgressSteppingType.Action)
                {
                    _ActionTimer.Enabled = false;
                    while (_ActionTimer.Enabled)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }     
                this._ClearProgress = true;
                if (_ProgressStepping != ProgressSteppingType.Action)
                {
                    if (this.Parent != null)
                    {
                        if (this.Parent.Handle.ToInt64() > 0)
                        {
                            this.Parent.Invoke(new _ProgressDelegate(this.SetProgress));
                        }
                    }
                }
                else
                {
                    Invalidate();
                }
            }
        }

        private delegate void _ProgressDelegate();
        private void SetProgress()
        {
            System.Int32 _iProgress;
            System.Int32 _iHeight;
            System.Int32 _iX;
            System.Int32 _iY = 0;
            if (_ProgressStepping == ProgressSteppingType.Action)
            {
                if (!this._Changed)
                {
                    this._Percentage += this._ProgressIncrement;
                }
                if ((this._Percentage == 0 && !this._Changed) || (this._Percentage == 100 && !this._Changed))
                {
                    this._ProgressIncrement *= -1;
                    this._Changed = true;
                }
                else
                {
                    if (_Changed)
                    {
                        _Changed = false;
                    }
                }
                _iProgress = c_ActionRetangle;
                _iHeight = this.ClientRectangle.Height;
                _iX = this.ClientRectangle.X - c_ActionRetangle + ((_Percentage * (this.ClientRectangle.Width + c_ActionRetangle)) / 100);
                _iY = this.ClientRectangle.Y;
                if (_iProgress > 0 && _iHeight > 0)
                {
                    _rProgress = new System.Drawing.Rectangle(_iX, _iY, _iProgress, _iHeight);
                }
            }
            else
            {
                _iProgress = (this._Percentage * this.ClientRectangle.Width) / 100;
                _iHeight = this.ClientRectangle.Height;
                _iX = this.ClientRectangle.X;
                _iY = this.ClientRectangle.Y;
                if (_iProgress > 0 && _iHeight > 0)
                {
                    _rProgress = new Rectangle(_iX, _iY, _iProgress, _iHeight);
                }
                else
                {
                    this.lblCurrentStatus.Text = string.Empty;
                }
                this.Invalidate();
            }
        }
        private void ProgressBarCustom_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (_Percentage > 0 || _ProgressStepping == ProgressSteppingType.Action)
            {
                this.SuspendLayout();
                if (!_ClearProgress && _ProgressStepping != ProgressSteppingType.Action && _rProgress.Width > 0 && _rProgress.Height > 0)
                {
                    PerformPaint(e.Graphics);
                }
                else if (_ClearProgress)
                {
                    e.Graphics.Clear(this.FindForm().BackColor);
                    _Value = _Percentage = 0;
                    _ProgressIncrement = c_ProgressIncrement;
                    this.lblCurrentStatus.Text = string.Empty;
                    this._ClearProgress = false;
                    if (this.Parent != null)
                    {
                        if (this.Parent.Handle.ToInt64() > 0)
                        {
                            this.Parent.Invoke(new _ProgressDelegate(this.SetProgress));
                        }
                    }
                }
                this.ResumeLayout();
            }
        }

        private void PerformPaint(System.Drawing.Graphics g)
        {
            try
            {
                using (System.Drawing.Drawing2D.LinearGradientBrush gr = new System.Drawing.Drawing2D.LinearGradientBrush(this._rProgress, this._ProgressStepping == ProgressSteppingType.Action ? (this._PreviousPercentage >= this._Percentage ? _ColorEnd : _ColorStart) : _ColorStart, this._ProgressStepping == ProgressSteppingType.Action ? (this._PreviousPercentage >= this._Percentage ? _ColorStart : _ColorEnd) : _ColorEnd, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(gr, this._rProgress);
                }
            }
            catch
            {
            }
            this._PreviousPercentage = this._Percentage;
        }

        private void ProgressBarCustom_SizeChanged(object sender, System.EventArgs e)
        {
            if (_ProgressStepping != ProgressSteppingType.Action && this.Parent != null)
            {
                if (this.Parent.Handle.ToInt64() > 0)
                {
                    this.Parent.Invoke(new _ProgressDelegate(this.SetProgress));
                }
            }
        }

        private class ActionTimer
        {
            #region Felder
            private System.Threading.Timer _T;
            private System.Threading.TimerCallback _Callback;
            private System.Drawing.Graphics _Graphic;
            private volatile System.Boolean _StopRequest;
            #endregion

            #region Eigenschaften

            public System.Threading.Timer T
            {
                get
                {
                    return _T;
                }
                set
                {
                    if (value != null)
                    {
                        _StopRequest = false;
                    }
                    _T = value;
                }
            }
            public System.Threading.TimerCallback Callback
            {
                get
                {
                    return _Callback;
                }
                set
                {
                    _Callback = value;
                }
            }

            public System.Drawing.Graphics Graphic
            {
                get
                {
                    return _Graphic;
                }
            }

            public System.Boolean Enabled
            {
                get
                {
                    return T != null;
                }
                set
                {
                    _StopRequest = !value;
                }
            }
            public System.Boolean StopRequest
            {
                get
                {
                    return _StopRequest;
                }
            }
            #endregion
            #region Konstruktoren
            public ActionTimer()
            {
            }
            #endregion
            #region Methoden

            public void Start(System.Drawing.Graphics g, System.Int32 Interval)
            {
                if (!Enabled)
                {
                    _Graphic = g;
                    if (_Graphic != null && _Callback != null)
                    {
                        System.Threading.Timer _t = new System.Threading.Timer(_Callback, this, 0, Interval);
                        T = _t;
                    }
                    else
                    {
                        throw new System.ArgumentException("Der Timer kann nicht ohne Graphics und Callback gestartet werden.");
                    }
                    
                }
            }
            #endregion


        }

        #region overrided Methods

       

        #endregion

        #region Events

        

        private void ActionTimer_Tick(System.Object sender)
        {
            ActionTimer _aTimer = sender as ActionTimer;
            if (!_aTimer.StopRequest)
            {
                if (_aTimer.T != null)
                {
                    this.SetProgress();
                    this.PerformPaint(_aTimer.Graphic);
                }
            }
            else
            {
                if (_aTimer.T != null)
                {
                    _aTimer.T.Dispose();
                    _aTimer.T = null;
                }
            }
        }

        #endregion

        #endregion
        #endregion
        #region Allgemeine Überschreibungen

        /// <summary> 
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                if (_ActionTimer != null && _ActionTimer.Enabled)
                {
                    _ActionTimer.Enabled = false;
                    while (_ActionTimer.Enabled)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }
            }
            base.Dispose(disposing);
        }

        #endregion
		}

    #endregion

    public class ProgressBarCustomDesigner : System.Windows.Forms.Design.ControlDesigner
    {

        #region Kontruktoren
        /// <summary>
        /// Initialisiert eine Instanz der ProgressBarCustomDesigner-Klasse.
        /// </summary>
        public ProgressBarCustomDesigner()
        {
        }
        #endregion

    }
}
