/*
 * Provides a window for building a grid-shaped network, drawing an input pattern, storing patterns
 * as templates and running recall on an output grid. All handlers share one HopfieldNetwork
 * instance. Input clicks toggle its bInputPattern flags, the add-template button feeds that
 * pattern into the network, and the initialize-output button copies the input into each neuron's x
 * state, which the analyze buttons then update. Three picture boxes repaint from that shared state
 * with the same geometry: a 10-pixel margin, and width minus 25 split into equal cells. Networks
 * and patterns are stored as indented XML files, checked on load against schema files in a folder
 * beside the executable, and a one-second timer repaints the weight view.
 */
namespace Hopfield_Network_NS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Schema;
	using System.Reflection;

	public partial class HopfieldNetworkApplication : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.PictureBox picNetwork;
		private System.Windows.Forms.PictureBox picInputPattern;
		private System.Windows.Forms.Button btnInitializeNetwork;
		public System.Windows.Forms.PictureBox picOutputPattern;
		private System.Windows.Forms.Button btnAddPattern;
		private System.Windows.Forms.NumericUpDown nudNetworkWidth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown nudNetworkHeight;
		private System.Windows.Forms.Button btnSaveNetwork;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnLoadNetwork;
		private System.Windows.Forms.Button btnClearPattern;
		private System.Windows.Forms.Button btnRandomizePattern;
		private System.Windows.Forms.Button btnSavePattern;
		private System.Windows.Forms.Button btnLoadPattern;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerRedrawNetwork;
		private System.Windows.Forms.Button btnClearOutputPattern;
		private System.Windows.Forms.Button btnAnalyzePatternStep;
		private System.Windows.Forms.Button btnAnalyzePatternComplete;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTemplates;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button btnAnalyze;
		#region Private variables


		/// <summary>
		/// The network that can be viewed and trained in this user interface.
		/// </summary>
		private HopfieldNetwork network;


		/// <summary>
		/// The mouse's location when clicking.
		/// </summary>
		private int iMouseX = 0;
		/// <summary>
		/// Both coordinates are written by the MouseMove handlers of the input and network boxes
		/// and read by their Click handlers, because a Click event carries no pointer position.
		/// </summary>
		private int iMouseY = 0;


		/// <summary>
		/// Validation errors that occurred during XML file processing.
		/// </summary>
		private string XmlLoadErrors = "";


		/// <summary>
		/// The neuron that is selected for viewing in the user interface.
		/// </summary>
		private int iSelectedNeuron = 0;


		/// <summary>
		/// The last time in seconds that the selected neuron was clicked.
		/// </summary>
		private int iLastClicked = 0;


		/// <summary>
		/// The last time that the neuron that is selected for viewing was moved by the mouse.
		/// </summary>
		private int iLastMoved = 0;


		#endregion Private variables


		#region Constructors


		/// <summary>
		/// The controls are built first, then a 10 by 10 network that matches the default Width and
		/// Height values of the numeric boxes. iLastMoved is stored as seconds since midnight, the
		/// same scale used for iLastClicked.
		/// </summary>
		public HopfieldNetworkApplication()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Create a network.
			//
			network = new HopfieldNetwork(10, 10);

			//
			// Store the time at which the network was last moved.
			//
			iLastMoved = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
		}


		#endregion Constructors


		#region Methods


		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this thread until the window closes.
			Application.Run(new HopfieldNetworkApplication());
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's container, which owns the redraw timer, is disposed only on explicit
			// disposal; the base call then disposes the form's controls.
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HopfieldNetworkApplication));
			this.picNetwork = new System.Windows.Forms.PictureBox();
			this.picInputPattern = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnLoadPattern = new System.Windows.Forms.Button();
			this.btnSavePattern = new System.Windows.Forms.Button();
			this.btnRandomizePattern = new System.Windows.Forms.Button();
			this.btnClearPattern = new System.Windows.Forms.Button();
			this.btnInitializeNetwork = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.picOutputPattern = new System.Windows.Forms.PictureBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnAnalyze = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTemplates = new System.Windows.Forms.TextBox();
			this.btnLoadNetwork = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnSaveNetwork = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.nudNetworkHeight = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.nudNetworkWidth = new System.Windows.Forms.NumericUpDown();
			this.btnAddPattern = new System.Windows.Forms.Button();
			this.btnClearOutputPattern = new System.Windows.Forms.Button();
			this.btnAnalyzePatternComplete = new System.Windows.Forms.Button();
			this.btnAnalyzePatternStep = new System.Windows.Forms.Button();
			this.timerRedrawNetwork = new System.Windows.Forms.Timer(this.components);
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudNetworkHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNetworkWidth)).BeginInit();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// picNetwork
			// 
			this.picNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.picNetwork.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picNetwork.Location = new System.Drawing.Point(8, 16);
			this.picNetwork.Name = "picNetwork";
			this.picNetwork.Size = new System.Drawing.Size(448, 448);
			this.picNetwork.TabIndex = 0;
			this.picNetwork.TabStop = false;
			this.picNetwork.Click += new System.EventHandler(this.picNetwork_Click);
			this.picNetwork.Resize += new System.EventHandler(this.picNetwork_Resize);
			this.picNetwork.Paint += new System.Windows.Forms.PaintEventHandler(this.picNetwork_Paint);
			this.picNetwork.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picNetwork_MouseMove);
			// 
			// picInputPattern
			// 
			this.picInputPattern.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picInputPattern.Location = new System.Drawing.Point(8, 16);
			this.picInputPattern.Name = "picInputPattern";
			this.picInputPattern.Size = new System.Drawing.Size(208, 208);
			this.picInputPattern.TabIndex = 1;
			this.picInputPattern.TabStop = false;
			this.picInputPattern.Click += new System.EventHandler(this.picInputPattern_Click);
			this.picInputPattern.Paint += new System.Windows.Forms.PaintEventHandler(this.picInputPattern_Paint);
			this.picInputPattern.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picInputPattern_MouseMove);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.picInputPattern);
			this.groupBox1.Location = new System.Drawing.Point(176, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 232);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Input Pattern";
			// 
			// btnLoadPattern
			// 
			this.btnLoadPattern.Location = new System.Drawing.Point(80, 48);
			this.btnLoadPattern.Name = "btnLoadPattern";
			this.btnLoadPattern.Size = new System.Drawing.Size(72, 23);
			this.btnLoadPattern.TabIndex = 5;
			this.btnLoadPattern.Text = "&Load";
			this.btnLoadPattern.Click += new System.EventHandler(this.btnLoadPattern_Click);
			// 
			// btnSavePattern
			// 
			this.btnSavePattern.Location = new System.Drawing.Point(8, 48);
			this.btnSavePattern.Name = "btnSavePattern";
			this.btnSavePattern.Size = new System.Drawing.Size(72, 23);
			this.btnSavePattern.TabIndex = 4;
			this.btnSavePattern.Text = "Save";
			this.btnSavePattern.Click += new System.EventHandler(this.btnSavePattern_Click);
			// 
			// btnRandomizePattern
			// 
			this.btnRandomizePattern.Location = new System.Drawing.Point(80, 24);
			this.btnRandomizePattern.Name = "btnRandomizePattern";
			this.btnRandomizePattern.Size = new System.Drawing.Size(72, 23);
			this.btnRandomizePattern.TabIndex = 3;
			this.btnRandomizePattern.Text = "&Randomize";
			this.btnRandomizePattern.Click += new System.EventHandler(this.btnRandomizePattern_Click);
			// 
			// btnClearPattern
			// 
			this.btnClearPattern.Location = new System.Drawing.Point(8, 24);
			this.btnClearPattern.Name = "btnClearPattern";
			this.btnClearPattern.Size = new System.Drawing.Size(72, 23);
			this.btnClearPattern.TabIndex = 2;
			this.btnClearPattern.Text = "&Clear";
			this.btnClearPattern.Click += new System.EventHandler(this.btnClearPattern_Click);
			// 
			// btnInitializeNetwork
			// 
			this.btnInitializeNetwork.Location = new System.Drawing.Point(8, 176);
			this.btnInitializeNetwork.Name = "btnInitializeNetwork";
			this.btnInitializeNetwork.Size = new System.Drawing.Size(72, 23);
			this.btnInitializeNetwork.TabIndex = 3;
			this.btnInitializeNetwork.Text = "Clear";
			this.btnInitializeNetwork.Click += new System.EventHandler(this.btnInitializeNetwork_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.picNetwork);
			this.groupBox2.Location = new System.Drawing.Point(408, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(464, 472);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Network";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.picOutputPattern);
			this.groupBox3.Location = new System.Drawing.Point(176, 248);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(224, 232);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Output Pattern";
			// 
			// picOutputPattern
			// 
			this.picOutputPattern.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picOutputPattern.Location = new System.Drawing.Point(8, 16);
			this.picOutputPattern.Name = "picOutputPattern";
			this.picOutputPattern.Size = new System.Drawing.Size(208, 208);
			this.picOutputPattern.TabIndex = 2;
			this.picOutputPattern.TabStop = false;
			this.picOutputPattern.Paint += new System.Windows.Forms.PaintEventHandler(this.picOutputPattern_Paint);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnAnalyze);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.txtTemplates);
			this.groupBox4.Controls.Add(this.btnLoadNetwork);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.txtName);
			this.groupBox4.Controls.Add(this.btnSaveNetwork);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.nudNetworkHeight);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.nudNetworkWidth);
			this.groupBox4.Controls.Add(this.btnInitializeNetwork);
			this.groupBox4.Location = new System.Drawing.Point(8, 8);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(160, 232);
			this.groupBox4.TabIndex = 6;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Configure Network";
			// 
			// btnAnalyze
			// 
			this.btnAnalyze.Location = new System.Drawing.Point(80, 176);
			this.btnAnalyze.Name = "btnAnalyze";
			this.btnAnalyze.Size = new System.Drawing.Size(72, 23);
			this.btnAnalyze.TabIndex = 14;
			this.btnAnalyze.Text = "Analyze";
			this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 13;
			this.label2.Text = "Templates";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTemplates
			// 
			this.txtTemplates.Location = new System.Drawing.Point(72, 72);
			this.txtTemplates.Name = "txtTemplates";
			this.txtTemplates.ReadOnly = true;
			this.txtTemplates.Size = new System.Drawing.Size(80, 20);
			this.txtTemplates.TabIndex = 12;
			this.txtTemplates.Text = "0";
			// 
			// btnLoadNetwork
			// 
			this.btnLoadNetwork.Location = new System.Drawing.Point(80, 200);
			this.btnLoadNetwork.Name = "btnLoadNetwork";
			this.btnLoadNetwork.Size = new System.Drawing.Size(72, 23);
			this.btnLoadNetwork.TabIndex = 11;
			this.btnLoadNetwork.Text = "Load";
			this.btnLoadNetwork.Click += new System.EventHandler(this.btnLoadNetwork_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(56, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 10;
			this.label4.Text = "Name";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(8, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(144, 20);
			this.txtName.TabIndex = 9;
			this.txtName.Text = "Sample Network";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// btnSaveNetwork
			// 
			this.btnSaveNetwork.Location = new System.Drawing.Point(8, 200);
			this.btnSaveNetwork.Name = "btnSaveNetwork";
			this.btnSaveNetwork.Size = new System.Drawing.Size(72, 23);
			this.btnSaveNetwork.TabIndex = 8;
			this.btnSaveNetwork.Text = "Save";
			this.btnSaveNetwork.Click += new System.EventHandler(this.btnSaveNetwork_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Height";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudNetworkHeight
			// 
			this.nudNetworkHeight.Location = new System.Drawing.Point(72, 136);
			this.nudNetworkHeight.Minimum = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.nudNetworkHeight.Name = "nudNetworkHeight";
			this.nudNetworkHeight.Size = new System.Drawing.Size(80, 20);
			this.nudNetworkHeight.TabIndex = 6;
			this.nudNetworkHeight.Value = new System.Decimal(new int[] {
																		   10,
																		   0,
																		   0,
																		   0});
			this.nudNetworkHeight.ValueChanged += new System.EventHandler(this.nudNetworkHeight_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Width";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudNetworkWidth
			// 
			this.nudNetworkWidth.Location = new System.Drawing.Point(72, 104);
			this.nudNetworkWidth.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.nudNetworkWidth.Name = "nudNetworkWidth";
			this.nudNetworkWidth.Size = new System.Drawing.Size(80, 20);
			this.nudNetworkWidth.TabIndex = 4;
			this.nudNetworkWidth.Value = new System.Decimal(new int[] {
																		  10,
																		  0,
																		  0,
																		  0});
			this.nudNetworkWidth.ValueChanged += new System.EventHandler(this.nudNetworkWidth_ValueChanged);
			// 
			// btnAddPattern
			// 
			this.btnAddPattern.Location = new System.Drawing.Point(8, 24);
			this.btnAddPattern.Name = "btnAddPattern";
			this.btnAddPattern.Size = new System.Drawing.Size(144, 23);
			this.btnAddPattern.TabIndex = 4;
			this.btnAddPattern.Text = "&Add Pattern as Template";
			this.btnAddPattern.Click += new System.EventHandler(this.btnAddPattern_Click);
			// 
			// btnClearOutputPattern
			// 
			this.btnClearOutputPattern.Location = new System.Drawing.Point(8, 56);
			this.btnClearOutputPattern.Name = "btnClearOutputPattern";
			this.btnClearOutputPattern.Size = new System.Drawing.Size(144, 23);
			this.btnClearOutputPattern.TabIndex = 9;
			this.btnClearOutputPattern.Text = "&Initialize Output Pattern";
			this.btnClearOutputPattern.Click += new System.EventHandler(this.btnClearOutputPattern_Click);
			// 
			// btnAnalyzePatternComplete
			// 
			this.btnAnalyzePatternComplete.Location = new System.Drawing.Point(8, 120);
			this.btnAnalyzePatternComplete.Name = "btnAnalyzePatternComplete";
			this.btnAnalyzePatternComplete.Size = new System.Drawing.Size(144, 23);
			this.btnAnalyzePatternComplete.TabIndex = 5;
			this.btnAnalyzePatternComplete.Text = "Analyze Pattern (&Full)";
			this.btnAnalyzePatternComplete.Click += new System.EventHandler(this.btnAnalyzePatternComplete_Click);
			// 
			// btnAnalyzePatternStep
			// 
			this.btnAnalyzePatternStep.Location = new System.Drawing.Point(8, 88);
			this.btnAnalyzePatternStep.Name = "btnAnalyzePatternStep";
			this.btnAnalyzePatternStep.Size = new System.Drawing.Size(144, 23);
			this.btnAnalyzePatternStep.TabIndex = 8;
			this.btnAnalyzePatternStep.Text = "Analyze Pattern (&Step)";
			this.btnAnalyzePatternStep.Click += new System.EventHandler(this.btnAnalyzePatternStep_Click);
			// 
			// timerRedrawNetwork
			// 
			this.timerRedrawNetwork.Enabled = true;
			this.timerRedrawNetwork.Interval = 1000;
			this.timerRedrawNetwork.Tick += new System.EventHandler(this.timerRedrawNetwork_Tick);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.btnSavePattern);
			this.groupBox5.Controls.Add(this.btnLoadPattern);
			this.groupBox5.Controls.Add(this.btnClearPattern);
			this.groupBox5.Controls.Add(this.btnRandomizePattern);
			this.groupBox5.Location = new System.Drawing.Point(8, 248);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(160, 80);
			this.groupBox5.TabIndex = 7;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Configure Input Pattern";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.btnClearOutputPattern);
			this.groupBox6.Controls.Add(this.btnAnalyzePatternComplete);
			this.groupBox6.Controls.Add(this.btnAnalyzePatternStep);
			this.groupBox6.Controls.Add(this.btnAddPattern);
			this.groupBox6.Location = new System.Drawing.Point(8, 328);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(160, 152);
			this.groupBox6.TabIndex = 8;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Use Network";
			// 
			// HopfieldNetworkApplication
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(880, 486);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HopfieldNetworkApplication";
			this.Text = "Hopfield Neural Network";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudNetworkHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNetworkWidth)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Graphics routines
		/// <summary>
		/// Paint the input training pattern.
		/// </summary>
		private void picInputPattern_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Vertical line i sits at x = 10 + (Width - 25) * i / iWidth. With the 208-pixel box
			// and a width of 10, the lines land at 10, 28, 46 and so on up to 193, and integer
			// division can make neighbouring cells differ by a pixel.
			Graphics g = e.Graphics;

			// Draw the grid.
			for (int i = 0; i <= network.iWidth; i++)
				g.DrawLine(Pens.Black, 10 + (picInputPattern.Width - 25) * i / network.iWidth, 10, 10 + (picInputPattern.Width - 25) * i / network.iWidth, picInputPattern.Height - 15);

			// Horizontal lines run to Width - 15, which equals 10 + (Width - 25), so they meet the
			// last vertical line exactly.
			for (int i = 0; i <= network.iHeight; i++)
				g.DrawLine(Pens.Black, 10, 10 + (picInputPattern.Height - 25) * i / network.iHeight, picInputPattern.Width - 15, 10 + (picInputPattern.Height - 25) * i / network.iHeight);

			// Cells are stored row-major: column i of row j is index j * iWidth + i, so in a
			// 10-wide grid column 3 of row 2 is index 23.
			for (int i = 0; i < network.iWidth; i++)
				for (int j = 0; j < network.iHeight; j++)
					if (network.bInputPattern[j * network.iWidth + i])
					{
						// Each filled cell is inset 2 pixels from its top-left grid lines and 1
						// pixel from its bottom-right ones, which keeps the grid lines visible
						// around it.
						int x1 = 10 + (picInputPattern.Width - 25) * i / network.iWidth + 2;
						int y1 = 10 + (picInputPattern.Height - 25) * j / network.iHeight + 2;
						int x2 = 10 + (picInputPattern.Width - 25) * (i + 1) / network.iWidth - 1;
						int y2 = 10 + (picInputPattern.Height - 25) * (j + 1) / network.iHeight - 1;

						g.FillRectangle(Brushes.Black, x1, y1, x2 - x1, y2 - y1);
					}
		}

		
		/// <summary>
		/// Paint the network's current value.
		/// </summary>
		private void picOutputPattern_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The geometry is the same as the input grid, but a cell is black when the neuron at
			// that row-major index has x set, so this grid shows the network's current state
			// rather than the drawn pattern.
			Graphics g = e.Graphics;

			// Draw the grid.
			for (int i = 0; i <= network.iWidth; i++)
				g.DrawLine(Pens.Black, 10 + (picOutputPattern.Width - 25) * i / network.iWidth, 10, 10 + (picOutputPattern.Width - 25) * i / network.iWidth, picOutputPattern.Height - 15);

			for (int i = 0; i <= network.iHeight; i++)
				g.DrawLine(Pens.Black, 10, 10 + (picOutputPattern.Height - 25) * i / network.iHeight, picOutputPattern.Width - 15, 10 + (picOutputPattern.Height - 25) * i / network.iHeight);

			for (int i = 0; i < network.iWidth; i++)
				for (int j = 0; j < network.iHeight; j++)
					if (((Neuron)network.aNeurons[j * network.iWidth + i]).x)
					{
						int x1 = 10 + (picOutputPattern.Width - 25) * i / network.iWidth + 2;
						int y1 = 10 + (picOutputPattern.Height - 25) * j / network.iHeight + 2;
						int x2 = 10 + (picOutputPattern.Width - 25) * (i + 1) / network.iWidth - 1;
						int y2 = 10 + (picOutputPattern.Height - 25) * (j + 1) / network.iHeight - 1;

						g.FillRectangle(Brushes.Black, x1, y1, x2 - x1, y2 - y1);
					}
		}

		
		/// <summary>
		/// Paint the weights of the selected neuron's synapses.
		/// </summary>
		private void picNetwork_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws the grid, then colours each cell by the weight from the shown neuron to the
			// neuron at that cell.
			Graphics g = e.Graphics;

			// Draw the grid.
			for (int i = 0; i <= network.iWidth; i++)
				g.DrawLine(Pens.Black, 10 + (picNetwork.Width - 25) * i / network.iWidth, 10, 10 + (picNetwork.Width - 25) * i / network.iWidth, picNetwork.Height - 15);

			for (int i = 0; i <= network.iHeight; i++)
				g.DrawLine(Pens.Black, 10, 10 + (picNetwork.Height - 25) * i / network.iHeight, picNetwork.Width - 15, 10 + (picNetwork.Height - 25) * i / network.iHeight);

			// After "Analyze", show every neuron in turn, one per second since the click.
			int iNeuron = iSelectedNeuron;
			// Times are seconds since midnight, and adding 86400 before the first modulo keeps the
			// elapsed time non-negative across midnight. For example, if the click was at 86398
			// and it is now 2, then (2 - 86398 + 86400) % 86400 = 4, and with 100 neurons neuron 4
			// is shown.
			if (iNeuron == -1)
				iNeuron = (DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second - iLastClicked + 86400) % 86400 % network.aNeurons.Count;

			// A selection made before the grid shrank can point past the last neuron; in that case
			// only the grid lines are drawn.
			if (iNeuron >= network.aNeurons.Count)
				return;

			// Only synapses whose first end is this neuron count, and each one stores its weight
			// at the grid index of its second end. Cells with no such synapse keep 0 and are left
			// blank below.
			Neuron n = (Neuron)network.aNeurons[iNeuron];
			int[] aWeights = new int[network.aNeurons.Count];
			foreach (Synapse s in n.aSynapses)
				if (s.neurons[0] == n)
					aWeights[network.aNeurons.IndexOf(s.neurons[1])] = s.weight;

			// One brush is reused for every cell and released when drawing ends.
			using (SolidBrush b = new SolidBrush(Color.Black))
				for (int i = 0; i < network.iWidth; i++)
					for (int j = 0; j < network.iHeight; j++)
					{
						int iWeight = aWeights[j * network.iWidth + i];

						// The shown neuron is black; positive weights are red and negative ones blue,
						// deeper as the weight nears the number of templates.
						if (j * network.iWidth + i == iNeuron)
							b.Color = Color.Black;
						else if (iWeight != 0)
						{
							// The magnitude is scaled against the template count, or against the
							// weight itself if that is larger, so the shade falls from 255 toward
							// 0. With 4 templates, a weight of 2 gives 255 - 510 / 4 = 128 (pale),
							// while a weight of 4 or more gives 0 (full red or blue).
							int iShade = 255 - 255 * Math.Abs(iWeight) / Math.Max(network.iTemplates, Math.Abs(iWeight));
							b.Color = (iWeight > 0) ? Color.FromArgb(255, iShade, iShade) : Color.FromArgb(iShade, iShade, 255);
						}
						else
							continue;

						int x1 = 10 + (picNetwork.Width - 25) * i / network.iWidth + 2;
						int y1 = 10 + (picNetwork.Height - 25) * j / network.iHeight + 2;
						int x2 = 10 + (picNetwork.Width - 25) * (i + 1) / network.iWidth - 1;
						int y2 = 10 + (picNetwork.Height - 25) * (j + 1) / network.iHeight - 1;

						g.FillRectangle(b, x1, y1, x2 - x1, y2 - y1);
					}
		}
		#endregion


		/// <summary>
		/// Writes a HopfieldNetwork root holding a Parameters element (name, template count, width,
		/// height) and a Synapses element with one Weight per synapse, in the network's list order.
		/// The loader puts weights back by that same position.
		/// </summary>
		private void btnSaveNetwork_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlgSave = new SaveFileDialog();

			dlgSave.Filter = "Network Files (*.net)|*.net";
			dlgSave.OverwritePrompt = true;

			if (dlgSave.ShowDialog() == DialogResult.OK)
			{
				// Creates the chosen file, or replaces it if it exists, written as UTF-8.
				XmlTextWriter writer = new XmlTextWriter(dlgSave.FileName, Encoding.UTF8);
				writer.Formatting = Formatting.Indented;
				writer.IndentChar = ' ';

				writer.WriteStartDocument();
				writer.WriteStartElement("HopfieldNetwork");

				writer.Indentation++;

				writer.WriteStartElement("Parameters");
				writer.Indentation++;

				writer.WriteElementString("Name", network.strName);
				writer.WriteElementString("Templates", network.iTemplates.ToString());
				writer.WriteElementString("Width", network.iWidth.ToString());
				writer.WriteElementString("Height", network.iHeight.ToString());

				writer.Indentation--;
				writer.WriteEndElement();

				writer.WriteStartElement("Synapses");
				writer.Indentation++;

				foreach (Synapse s in network.aSynapses)
					writer.WriteElementString("Weight", s.weight.ToString());

				writer.Indentation--;
				writer.WriteEndElement();

				writer.Indentation--;
				writer.WriteEndElement();

				writer.WriteEndDocument();
				writer.Close();
			}
		}

		
		/// <summary>
		/// Reads the file through a schema-validating reader. Because a validation handler is
		/// attached, problems are collected by ValidationErrors instead of being thrown, and the
		/// document is walked only when no error text was gathered.
		/// </summary>
		private void btnLoadNetwork_Click(object sender, System.EventArgs e)
		{
			XmlTextReader objXmlReader = null;
			string strName = "";
			int iTemplates = 0;
			int iWidth = 0;
			int iHeight = 0;
			HopfieldNetwork networkTemp = null;
			OpenFileDialog dlgOpen = new OpenFileDialog();

			dlgOpen.Filter = "Network files (*.net)|*.net";

			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				try
				{
					objXmlReader = new XmlTextReader(dlgOpen.FileName);

					XmlValidatingReader r = new XmlValidatingReader(objXmlReader);
					r.ValidationType = System.Xml.ValidationType.Schema;
					r.ValidationEventHandler +=new System.Xml.Schema.ValidationEventHandler(ValidationErrors);
					XmlSchemaCollection myschema = new XmlSchemaCollection();  
				    
					// The schema comes from a Schema Files folder beside the running assembly and
					// is registered for the empty namespace.
					myschema.Add("", Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Schema Files\\Network.xsd"));

					r.Schemas.Add(myschema);
														
					// Open and Load the XML File in the XMLDocument Object
					XmlDocument objXmlDocument = new XmlDocument();
					// Cleared before each load because ValidationErrors only appends.
					XmlLoadErrors = "";
					objXmlDocument.Load(r);

					if (XmlLoadErrors.Length > 0)
						MessageBox.Show("Errors loading network document. This does not appear to be a valid network file.", "Errors Loading Network Document", MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
					{
						foreach (XmlNode objNode in objXmlDocument.ChildNodes)
						{
							if (objNode.Name == "HopfieldNetwork")
							{
								foreach (XmlNode objNodeNetwork in objNode.ChildNodes)
								{
									if (objNodeNetwork.Name == "Parameters")
									{
										// Process Parameters XML Node
										foreach (XmlNode objNodeNetworkParameter in objNodeNetwork.ChildNodes)
										{
											// Parameters are read in document order, and the
											// network is built only when Height is met, so Name,
											// Templates and Width must come before it; otherwise
											// the values read so far, or their initial values, are
											// used.
											if (objNodeNetworkParameter.Name == "Name")
												strName = objNodeNetworkParameter.InnerText;
											else if (objNodeNetworkParameter.Name == "Templates")
												iTemplates = int.Parse(objNodeNetworkParameter.InnerText);
											else if (objNodeNetworkParameter.Name == "Width")
												iWidth = int.Parse(objNodeNetworkParameter.InnerText);
											else if (objNodeNetworkParameter.Name == "Height")
											{
												iHeight = int.Parse(objNodeNetworkParameter.InnerText);

												// The new network starts at the loaded size; its
												// name and template count are copied in right after
												// it is built.
												networkTemp = new HopfieldNetwork(iWidth, iHeight);
												networkTemp.strName = strName;
												networkTemp.iTemplates = iTemplates;
											}
										}
									}
									else if (objNodeNetwork.Name == "Synapses" && networkTemp != null)
									{
										// Process Synapses XML Node
										int iIndex = 0;
										// Weights are assigned by position into the new network's
										// synapse list, which is why the save order matters. A
										// Synapses element that comes before Parameters is
										// skipped, because networkTemp is still null at that
										// point.
										foreach (XmlNode objSynapseNode in objNodeNetwork.ChildNodes)
										{
											if (objSynapseNode.Name == "Weight")
												((Synapse)networkTemp.aSynapses[iIndex++]).weight = int.Parse(objSynapseNode.InnerText);
										}
									}
								}
							}
						}

						// The current network is replaced only when a Parameters block produced
						// one. The numeric boxes are set before the swap, so their ValueChanged
						// handlers call CreateNetwork on the old network rather than on the loaded
						// one.
						if (networkTemp != null)
						{
							txtName.Text = strName;
							nudNetworkWidth.Value = iWidth;
							nudNetworkHeight.Value = iHeight;
							network = networkTemp;
							txtTemplates.Text = iTemplates.ToString();
						}

						picNetwork.Refresh();
					}
				}
				catch (Exception ex)
				{
					// Parse and file errors raised while walking the document end up here before
					// the swap, so the current network is kept and only the message is shown.
					MessageBox.Show(ex.Message);
				}
				finally
				{
					// Closing the XMLReader object
					if (objXmlReader != null)
						objXmlReader.Close();
				}
			}
		}

		/// <summary>
		/// Pattern files store the grid size, then one Pixel per cell as True or False, in the
		/// row-major order of bInputPattern.
		/// </summary>
		private void btnSavePattern_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlgSave = new SaveFileDialog();

			dlgSave.Filter = "Pattern Files (*.pat)|*.pat";
			dlgSave.OverwritePrompt = true;

			if (dlgSave.ShowDialog() == DialogResult.OK)
			{
				XmlTextWriter writer = new XmlTextWriter(dlgSave.FileName, Encoding.UTF8);
				writer.Formatting = Formatting.Indented;
				writer.IndentChar = ' ';

				writer.WriteStartDocument();
				writer.WriteStartElement("HopfieldNetworkPattern");

				writer.Indentation++;

				writer.WriteStartElement("Size");
				writer.Indentation++;

				writer.WriteElementString("Width", network.iWidth.ToString());
				writer.WriteElementString("Height", network.iHeight.ToString());

				writer.Indentation--;
				writer.WriteEndElement();

				writer.WriteStartElement("Values");
				writer.Indentation++;

				for (int i = 0; i < network.bInputPattern.Length; i++)
					writer.WriteElementString("Pixel", network.bInputPattern[i].ToString());

				writer.Indentation--;
				writer.WriteEndElement();

				writer.Indentation--;
				writer.WriteEndElement();

				writer.WriteEndDocument();
				writer.Close();
			}
		}

		/// <summary>
		/// Unlike networks, a loaded pattern must match the current grid.
		/// </summary>
		private void btnLoadPattern_Click(object sender, System.EventArgs e)
		{
			XmlTextReader objXmlReader = null;
			OpenFileDialog dlgOpen = new OpenFileDialog();

			dlgOpen.Filter = "Pattern files (*.pat)|*.pat";

			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				try
				{
					objXmlReader = new XmlTextReader(dlgOpen.FileName);

					XmlValidatingReader r = new XmlValidatingReader(objXmlReader);
					r.ValidationType = System.Xml.ValidationType.Schema;
					r.ValidationEventHandler +=new System.Xml.Schema.ValidationEventHandler(ValidationErrors);
					XmlSchemaCollection myschema = new XmlSchemaCollection();  
				    
					myschema.Add("", Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Schema Files\\Pattern.xsd"));

					r.Schemas.Add(myschema);
														
					// Open and Load the XML File in the XMLDocument Object
					XmlDocument objXmlDocument = new XmlDocument();
					XmlLoadErrors = "";
					objXmlDocument.Load(r);

					if (XmlLoadErrors.Length > 0)
						MessageBox.Show("Errors loading pattern document. This does not appear to be a valid pattern file.", "Errors Loading Pattern Document", MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
					{
						foreach (XmlNode objNode in objXmlDocument.ChildNodes)
						{
							if (objNode.Name == "HopfieldNetworkPattern")
							{
								foreach (XmlNode objNodePattern in objNode.ChildNodes)
								{
									if (objNodePattern.Name == "Size")
									{
										// Process Size XML Node
										foreach (XmlNode objNodePatternParameter in objNodePattern.ChildNodes)
										{
											if (objNodePatternParameter.Name == "Width")
											{
												// A differing width or height throws, and the catch
												// below shows the message.
												if (int.Parse(objNodePatternParameter.InnerText) != network.iWidth)
													throw new Exception("Pattern width does not match current network.");
											}
											else if (objNodePatternParameter.Name == "Height")
											{
												if (int.Parse(objNodePatternParameter.InnerText) != network.iHeight)
													throw new Exception("Pattern height does not match current network.");
											}
										}
									}
									else if (objNodePattern.Name == "Values" && network != null)
									{
										// Process Values XML Node
										int iIndex = 0;
										// Pixels overwrite the input flags in file order. Neuron
										// states are untouched, so the output grid keeps its
										// contents until it is initialized again.
										foreach (XmlNode objPixelNode in objNodePattern.ChildNodes)
										{
											if (objPixelNode.Name == "Pixel")
												network.bInputPattern[iIndex++] = bool.Parse(objPixelNode.InnerText);
										}
									}
								}
							}
						}
						picInputPattern.Refresh();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					// Closing the XMLReader object
					if (objXmlReader != null)
						objXmlReader.Close();
				}
			}
		}


		/// <summary>
		/// Handles a schema parsing error.
		/// </summary>
		public void ValidationErrors(object sender, ValidationEventArgs e)
		{
			// Adds each message on its own line; the loaders only check whether anything was
			// added.
			XmlLoadErrors = XmlLoadErrors + e.Message + "\r\n";
		}

		/// <summary>
		/// Copies the drawn input into every neuron's state, the starting point the analyze buttons
		/// update. Index i names the same row-major cell in both.
		/// </summary>
		private void btnClearOutputPattern_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < network.aNeurons.Count; i++)
				((Neuron)network.aNeurons[i]).x = network.bInputPattern[i];

			picOutputPattern.Refresh();
		}

		/// <summary>
		/// Runs a single Analyze call with the form passed in, and disables the editing controls
		/// around it.
		/// </summary>
		private void btnAnalyzePatternStep_Click(object sender, System.EventArgs e)
		{
			ActivateButtons(false);
			network.Analyze(this);
			ActivateButtons(true);
		}

		/// <summary>
		/// Calls Analyze up to 1000 times, repainting the output grid before each call, and stops
		/// as soon as a call returns 0.
		/// </summary>
		private void btnAnalyzePatternComplete_Click(object sender, System.EventArgs e)
		{
			ActivateButtons(false);
			for (int i = 0; i < 1000; i++)
			{
				picOutputPattern.Refresh();
				if (network.Analyze(this) == 0)
					break;
			}
			ActivateButtons(true);
		}

		/// <summary>
		/// Keeps the network's name in step with the box, so saving writes the current text.
		/// </summary>
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			network.strName = txtName.Text;
		}

		/// <summary>
		/// Inverts the drawing formula. With the 448-pixel box and a width of 10, a pointer at x =
		/// 100 gives 10 * 90 / 423 = 2, the third column. Positions that map outside the grid's
		/// range are ignored.
		/// </summary>
		private void picNetwork_Click(object sender, System.EventArgs e)
		{
			int Xpos = ((network.iWidth) * (iMouseX - 10)) / (picNetwork.Width - 25);
			int Ypos = ((network.iHeight) * (iMouseY - 10)) / (picNetwork.Height - 25);

			if (Xpos >= 0 && Xpos < network.iWidth && Ypos >= 0 && Ypos < network.iHeight)
			{
				iSelectedNeuron = Ypos * (network.iWidth) + Xpos;
				// Choosing a neuron ends the cycling view that Analyze starts, because
				// iSelectedNeuron is no longer -1.
				iLastClicked = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;				
				picNetwork.Refresh();
			}
		}

		/// <summary>
		/// Clears only the drawn input; neuron states and weights stay as they are.
		/// </summary>
		private void btnClearPattern_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < network.bInputPattern.Length; i++)
				network.bInputPattern[i] = false;

			picInputPattern.Refresh();
		}

		/// <summary>
		/// Zeroes every weight and the template count but keeps the grid size and neuron states, so
		/// the network forgets all stored templates.
		/// </summary>
		private void btnInitializeNetwork_Click(object sender, System.EventArgs e)
		{
			foreach (Synapse syn in network.aSynapses)
				syn.weight = 0;

			network.iTemplates = 0;
			txtTemplates.Text = "0";

			picNetwork.Refresh();
		}

		/// <summary>
		/// The network learns the current input pattern; the count shown is read back from it
		/// afterwards.
		/// </summary>
		private void btnAddPattern_Click(object sender, System.EventArgs e)
		{
			network.AddTemplate();

			txtTemplates.Text = network.iTemplates.ToString();

			picOutputPattern.Refresh();
			picNetwork.Refresh();
		}

		/// <summary>
		/// Any width or height change rebuilds the network in place at the new size and repaints
		/// all three grids. The template count is read back after the rebuild.
		/// </summary>
		private void nudNetworkWidth_ValueChanged(object sender, System.EventArgs e)
		{
			network.CreateNetwork((int)nudNetworkWidth.Value, (int)nudNetworkHeight.Value);
			txtTemplates.Text = network.iTemplates.ToString();

			picInputPattern.Refresh();
			picOutputPattern.Refresh();
			picNetwork.Refresh();
		}

		private void nudNetworkHeight_ValueChanged(object sender, System.EventArgs e)
		{
			network.CreateNetwork((int)nudNetworkWidth.Value, (int)nudNetworkHeight.Value);
			txtTemplates.Text = network.iTemplates.ToString();

			picInputPattern.Refresh();
			picOutputPattern.Refresh();
			picNetwork.Refresh();
		}

		/// <summary>
		/// Each cell gets an independent coin flip that is written to both the input flag and the
		/// matching neuron, so the input and output grids show the same random pattern.
		/// </summary>
		private void btnRandomizePattern_Click(object sender, System.EventArgs e)
		{
			Random rNum = new Random();

			for (int i = 0; i < (network.iWidth * network.iHeight); i++)
				network.bInputPattern[i] = ((Neuron)network.aNeurons[i]).x = (rNum.Next(2) == 0);

			picInputPattern.Refresh();
			picOutputPattern.Refresh();
		}

		/// <summary>
		/// Uses the same position-to-cell mapping as the network view, then toggles the input flag
		/// of that cell.
		/// </summary>
		private void picInputPattern_Click(object sender, System.EventArgs e)
		{
			int Xpos = ((network.iWidth) * (iMouseX - 10)) / (picInputPattern.Width - 25);
			int Ypos = ((network.iHeight) * (iMouseY - 10)) / (picInputPattern.Height - 25);

			if (Xpos >= 0 && Xpos < network.iWidth && Ypos >= 0 && Ypos < network.iHeight)
			{
				network.bInputPattern[Ypos * (network.iWidth) + Xpos] = !network.bInputPattern[Ypos * (network.iWidth) + Xpos];
				picInputPattern.Refresh();		
			}
		}

		/// <summary>
		/// Setting -1 makes the network view step through all neurons, counting seconds from this
		/// click.
		/// </summary>
		private void btnAnalyze_Click(object sender, System.EventArgs e)
		{
			iSelectedNeuron = -1;
			iLastClicked = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;				
			picNetwork.Refresh();
		}

		private void picNetwork_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			iMouseX = e.X;		
			iMouseY = e.Y;
		}

		private void picInputPattern_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			iMouseX = e.X;
			iMouseY = e.Y;
		}

		/// <summary>
		/// The once-per-second repaint is what advances the cycling view; a selected neuron is
		/// simply redrawn unchanged.
		/// </summary>
		private void timerRedrawNetwork_Tick(object sender, System.EventArgs e)
		{
			picNetwork.Refresh();
		}

		/// <summary>
		/// The grid geometry depends on the box size, so the whole form is repainted.
		/// </summary>
		private void picNetwork_Resize(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		private void ActivateButtons(bool activate)
		{
			// One chained assignment sets every editing control at once; the analyze handlers call
			// it with false before running and with true afterwards.
			txtName.Enabled =
				btnAddPattern.Enabled =
				btnAnalyze.Enabled =
				btnAnalyzePatternComplete.Enabled =
				btnAnalyzePatternStep.Enabled =
				btnClearOutputPattern.Enabled =
				btnClearPattern.Enabled =
				btnInitializeNetwork.Enabled =
				btnLoadNetwork.Enabled =
				btnLoadPattern.Enabled =
				btnRandomizePattern.Enabled =
				btnSaveNetwork.Enabled =
				btnSavePattern.Enabled =
				nudNetworkHeight.Enabled =
				nudNetworkWidth.Enabled = activate;
		}

		#endregion Methods
	}
}
