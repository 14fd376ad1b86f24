/*
 * Drives the Hopfield network window through xUnit tests, each on a freshly built window that is
 * shown in the constructor and disposed afterwards. Helpers press buttons by name, answer any
 * modal dialog from an Application.Idle handler, click grid cells through reflected OnMouseMove
 * and OnClick calls, and read the window's private network field to check neurons, synapse weights
 * and patterns. Tests chain these helpers: draw an input pattern, store it as a template, then
 * recall, clear, resize, paint, save and load.
 */
namespace Hopfield_Network_NS
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// The program's jobs, run through its own window.
	/// </summary>
	public class HopfieldNetworkApplicationTests : IDisposable
	{
		#region Private variables


		/// <summary>
		/// xUnit creates a new instance of the class for each test, so every test starts from its
		/// own untouched window.
		/// </summary>
		private HopfieldNetworkApplication w = new HopfieldNetworkApplication();


		/// <summary>
		/// The captions of the message boxes that the clicks opened.
		/// </summary>
		private string strCaptions = "";


		#endregion Private variables


		#region Helpers


		public HopfieldNetworkApplicationTests()
		{
			// PerformClick only acts on a visible, enabled button, so the window must be shown
			// before any Click.
			w.Show();
		}


		public void Dispose()
		{
			w.Dispose();
		}


		private HopfieldNetwork Network
		{
			// The field is read again on each access, so it follows whatever network the window
			// holds at that moment.
			get { return (HopfieldNetwork)typeof(HopfieldNetworkApplication).GetField("network", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w); }
		}


		private Control Find(string strName)
		{
			// Searches nested controls too and takes the first match; an unknown name throws
			// IndexOutOfRangeException.
			return w.Controls.Find(strName, true)[0];
		}


		/// <summary>
		/// Clicks a button; a file dialog that it opens is answered with strFile, a message box is closed and its caption kept.
		/// </summary>
		private void Click(string strButton, string strFile = null)
		{
			// Only the first modal form is handled on each idle pass. A focused ComboBox marks a
			// file dialog, which gets strFile and is accepted; any other modal form counts as a
			// message box, and its caption is appended with ';' so a test can compare the whole
			// sequence.
			EventHandler idle = delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Modal)
					{
						if (f.ActiveControl is ComboBox)
						{
							f.ActiveControl.Text = strFile;
							f.AcceptButton.PerformClick();
						}
						else
						{
							strCaptions += f.Text + ";";
							f.Close();
						}
						break;
					}
			};
			// The handler must be attached before the click, because PerformClick returns only
			// after any modal loop it starts has ended.
			Application.Idle += idle;
			((Button)Find(strButton)).PerformClick();
			// Application.Idle is static, so a handler left attached would keep firing in later
			// steps.
			Application.Idle -= idle;
		}


		/// <summary>
		/// The middle of cell (i, j) of a pattern or network box.
		/// </summary>
		private Point CellMiddle(Control pic, int i, int j)
		{
			// The grid spans Width - 25 pixels from an offset of 10, and cell i's middle lies
			// (2i+1)/(2·iWidth) of the way across. With Width 225 and iWidth 10, cell 0 gives 10 +
			// 200·1/20 = 20, using integer division.
			return new Point(10 + (pic.Width - 25) * (2 * i + 1) / (2 * Network.iWidth), 10 + (pic.Height - 25) * (2 * j + 1) / (2 * Network.iHeight));
		}


		/// <summary>
		/// Moves the mouse to the middle of cell (i, j) of a pattern or network box and clicks it.
		/// </summary>
		private void ClickCell(string strPictureBox, int i, int j)
		{
			Control pic = Find(strPictureBox);
			MethodInfo onMouseMove = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
			MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
			// The move is raised before the click, as with a real mouse, because EventArgs.Empty
			// carries no position.
			onMouseMove.Invoke(pic, new object[] { new MouseEventArgs(MouseButtons.None, 0, CellMiddle(pic, i, j).X, CellMiddle(pic, i, j).Y, 0) });
			onClick.Invoke(pic, new object[] { EventArgs.Empty });
		}


		/// <summary>
		/// Draws on the cleared input pattern the cells for which bCell holds.
		/// </summary>
		private void DrawInput(Func<int, int, bool> bCell)
		{
			// Clearing first makes the drawn pattern depend on bCell alone.
			Click("btnClearPattern");
			for (int i = 0; i < Network.iWidth; i++)
				for (int j = 0; j < Network.iHeight; j++)
					if (bCell(i, j))
						ClickCell("picInputPattern", i, j);
		}


		private int Weight(int iFrom, int iTo)
		{
			Neuron n = (Neuron)Network.aNeurons[iFrom];
			// Only a synapse whose first neuron is iFrom counts, so the order of the pair matters.
			foreach (Synapse s in n.aSynapses)
				if (s.neurons[0] == n && s.neurons[1] == Network.aNeurons[iTo])
					return s.weight;
			throw new ArgumentException("No synapse");
		}


		/// <summary>
		/// The colour in the middle of each cell of the Network box, as it paints itself.
		/// </summary>
		private Color[,] NetworkView()
		{
			Control pic = Find("picNetwork");
			Color[,] aColors = new Color[Network.iWidth, Network.iHeight];
			using (Bitmap bmp = new Bitmap(pic.Width, pic.Height))
			{
				// DrawToBitmap renders the box as it paints itself, so the colours read back are
				// the painted ones.
				pic.DrawToBitmap(bmp, new Rectangle(0, 0, pic.Width, pic.Height));
				for (int i = 0; i < Network.iWidth; i++)
					for (int j = 0; j < Network.iHeight; j++)
						aColors[i, j] = bmp.GetPixel(CellMiddle(pic, i, j).X, CellMiddle(pic, i, j).Y);
			}
			return aColors;
		}


		/// <summary>
		/// Stores two templates: the left half of the grid, then its top half.
		/// </summary>
		private void AddTwoTemplates()
		{
			// On the 10 by 10 grid this gives i < 5 and then j < 5. Neuron index k equals i +
			// j·iWidth.
			DrawInput((i, j) => i < Network.iWidth / 2);
			Click("btnAddPattern");
			DrawInput((i, j) => j < Network.iHeight / 2);
			Click("btnAddPattern");
		}


		#endregion Helpers


		#region Tests


		[Fact]
		public void StartsWithTenByTenSampleNetwork()
		{
			Assert.Equal(10, Network.iWidth);
			Assert.Equal(10, Network.iHeight);
			Assert.Equal(100, Network.aNeurons.Count);
			Assert.Equal("Sample Network", Network.strName);
			Assert.Equal("Sample Network", Find("txtName").Text);
			Assert.Equal("0", Find("txtTemplates").Text);
		}


		[Fact]
		public void AddPatternAsTemplateGivesHebbianWeights()
		{
			DrawInput((i, j) => j == 0);
			Click("btnAddPattern");
			Click("btnAddPattern");

			// The row j == 0 is stored twice, and each template adds +1 when two cells agree and
			// -1 when they differ. Neurons 0 and 9 are both on, giving 2; neuron 10 is off, giving
			// -2; neurons 10 and 99 are both off, giving 2.
			Assert.Equal(2, Weight(0, 9));
			Assert.Equal(-2, Weight(0, 10));
			Assert.Equal(2, Weight(10, 99));
			Assert.Equal("2", Find("txtTemplates").Text);
		}


		[Fact]
		public void StepAndFullRecallStoredPatternFromFlippedCells()
		{
			AddTwoTemplates();
			// The left half with three cells flipped: 2 is cell (2,0), turned off, while 37 is
			// (7,3) and 75 is (5,7), both turned on.
			DrawInput((i, j) => (i < 5) != (i + j * 10 == 2 || i + j * 10 == 37 || i + j * 10 == 75));
			Click("btnClearOutputPattern");
			Click("btnAnalyzePatternStep");

			for (int k = 0; k < 100; k++)
				Assert.Equal(k % 10 < 5, ((Neuron)Network.aNeurons[k]).x);

			Click("btnClearOutputPattern");
			// Neuron 2 is off after clearing, so the full recall must itself restore it.
			Assert.False(((Neuron)Network.aNeurons[2]).x);
			Click("btnAnalyzePatternComplete");

			for (int k = 0; k < 100; k++)
				Assert.Equal(k % 10 < 5, ((Neuron)Network.aNeurons[k]).x);
		}


		[Fact]
		public void RandomizeSetsInputAndOutputAlike()
		{
			Click("btnRandomizePattern");

			Assert.Contains(true, Network.bInputPattern);
			Assert.Contains(false, Network.bInputPattern);
			for (int k = 0; k < 100; k++)
				Assert.Equal(Network.bInputPattern[k], ((Neuron)Network.aNeurons[k]).x);
		}


		[Fact]
		public void ClearZeroesWeightsAndTemplates()
		{
			AddTwoTemplates();
			Click("btnInitializeNetwork");

			foreach (Synapse s in Network.aSynapses)
				Assert.Equal(0, s.weight);
			Assert.Equal(0, Network.iTemplates);
			Assert.Equal("0", Find("txtTemplates").Text);
		}


		[Fact]
		public void SizeChangeRebuildsNetworkAndTemplatesBox()
		{
			AddTwoTemplates();
			((NumericUpDown)Find("nudNetworkWidth")).Value = 5;

			Assert.Equal(50, Network.aNeurons.Count);
			// A width of 5 times a height of 10 gives 50 neurons, each linked to the other 49.
			Assert.Equal(50 * 49, Network.aSynapses.Count);
			Assert.Equal(50, Network.bInputPattern.Length);
			Assert.Equal("0", Find("txtTemplates").Text);

			// A template added at the new size is dropped again by the height change.
			Click("btnAddPattern");
			((NumericUpDown)Find("nudNetworkHeight")).Value = 4;

			Assert.Equal(20, Network.aNeurons.Count);
			Assert.Equal("0", Find("txtTemplates").Text);
		}


		[Fact]
		public void NetworkViewPaintsSelectedNeuronsWeights()
		{
			AddTwoTemplates();
			// The selected neuron itself paints black.
			ClickCell("picNetwork", 0, 0);
			Color[,] aColors = NetworkView();

			// Neuron 0 is on in both templates: +2 to the cells on in both, -2 to those off in both, 0 to the rest.
			Assert.Equal(Color.Black.ToArgb(), aColors[0, 0].ToArgb());
			Assert.Equal(Color.Red.ToArgb(), aColors[1, 1].ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), aColors[9, 9].ToArgb());
			Assert.Equal(w.BackColor.ToArgb(), aColors[9, 0].ToArgb());
		}


		[Fact]
		public void NetworkViewWalksAfterAnalyzeAndSkipsAStaleSelection()
		{
			AddTwoTemplates();
			Click("btnAnalyze");
			FieldInfo iLastClicked = typeof(HopfieldNetworkApplication).GetField("iLastClicked", BindingFlags.NonPublic | BindingFlags.Instance);
			// Moves the recorded click three seconds into the past.
			iLastClicked.SetValue(w, (int)iLastClicked.GetValue(w) - 3);
			Color[,] aColors = NetworkView();

			// Three seconds after the click the fourth neuron is shown (the fifth, if a second has passed since).
			Assert.True(aColors[3, 0].ToArgb() == Color.Black.ToArgb() || aColors[4, 0].ToArgb() == Color.Black.ToArgb());
			Assert.NotEqual(Color.Black.ToArgb(), aColors[0, 0].ToArgb());

			// Neuron 99 is selected, and shrinking to 50 neurons leaves it out of range, so no
			// cell is coloured.
			ClickCell("picNetwork", 9, 9);
			((NumericUpDown)Find("nudNetworkWidth")).Value = 5;
			foreach (Color c in NetworkView())
				Assert.Equal(w.BackColor.ToArgb(), c.ToArgb());
		}


		[Fact]
		public void SavedFilesLoadBackAndOtherKindIsRefused()
		{
			// A GUID name keeps parallel or repeated runs from sharing files.
			string strNetwork = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".net");
			string strPattern = Path.ChangeExtension(strNetwork, ".pat");
			((NumericUpDown)Find("nudNetworkWidth")).Value = 2;
			((NumericUpDown)Find("nudNetworkHeight")).Value = 2;
			Find("txtName").Text = "Small";
			DrawInput((i, j) => i == j);
			Click("btnAddPattern");
			Click("btnSaveNetwork", strNetwork);
			Click("btnSavePattern", strPattern);

			Click("btnInitializeNetwork");
			Click("btnClearPattern");
			Find("txtName").Text = "Other";
			((NumericUpDown)Find("nudNetworkWidth")).Value = 3;
			// Loading must restore the name and the 2 by 2 size despite the changes made after
			// saving.
			Click("btnLoadNetwork", strNetwork);
			Click("btnLoadPattern", strPattern);

			// An empty caption list means no message box appeared.
			Assert.Equal("", strCaptions);
			Assert.Equal("Small", Network.strName);
			Assert.Equal("Small", Find("txtName").Text);
			Assert.Equal("1", Find("txtTemplates").Text);
			Assert.Equal(2, Network.iWidth);
			// Only the diagonal cells 0 and 3 are on in the one template: 0 and 3 agree, giving
			// +1, while 0 and 1 differ, giving -1.
			Assert.Equal(1, Weight(0, 3));
			Assert.Equal(-1, Weight(0, 1));
			Assert.Equal(new bool[] { true, false, false, true }, Network.bInputPattern);

			// Each file is given to the wrong loader, and both refusals must appear, in this
			// order.
			Click("btnLoadNetwork", strPattern);
			Click("btnLoadPattern", strNetwork);
			Assert.Equal("Errors Loading Network Document;Errors Loading Pattern Document;", strCaptions);
			File.Delete(strNetwork);
			File.Delete(strPattern);
		}


		#endregion Tests
	}
}
