// Stand-in for the vendor library (Infragistics.Win.UltraWinEditors): a text box with editor buttons
// at its right. Its Text is the text box's; leaving the text box raises BeforeExitEditMode.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : UserControl, ISupportInitialize
	{
		readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };

		public UltraTextEditor()
		{
			ButtonsRight = new EditorButtonsCollection(this);
			Controls.Add(textBox);
			textBox.TextChanged += delegate
			{
				OnTextChanged(EventArgs.Empty);
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			};
			textBox.Validating += (sender, e) =>
			{
				BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs();
				if (BeforeExitEditMode != null) BeforeExitEditMode(this, args);
				e.Cancel = args.Cancel;
			};
		}

		protected override Size DefaultSize { get { return new Size(100, 21); } }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public new bool Focused { get { return textBox.Focused; } }

		public EditorButtonsCollection ButtonsRight { get; private set; }

		public event EventHandler ValueChanged;

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public new event EventHandler TextChanged
		{
			add { base.TextChanged += value; }
			remove { base.TextChanged -= value; }
		}

		public event EditorButtonEventHandler EditorButtonClick;

		public event BeforeExitEditModeEventHandler BeforeExitEditMode;

		protected override void Select(bool directed, bool forward)
		{
			textBox.Select();
		}

		// Puts a push button for the editor button at the right edge.
		internal void AddButton(EditorButton editorButton)
		{
			Button button = new Button { Text = editorButton.Text, Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.System };
			button.Click += delegate
			{
				if (EditorButtonClick != null) EditorButtonClick(this, new EditorButtonEventArgs(editorButton));
			};
			Controls.Add(button);
			button.BringToFront();
			textBox.BringToFront();
		}

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit() { }
	}
}
