/*
 * Shows a dialog that asks whether a new requirement is A-level or B-level and, for B-level, which
 * listed requirements it comes from. The caller passes the requirement list to the constructor,
 * shows the dialog modally, then reads RequirementType and getDerivFrom after it closes. Clicking
 * A or B records the choice in the fields and closes the form. Closing it any other way leaves the
 * type blank and the list null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Requirement
{
	/// <summary>
	/// Summary description for CreateNewReq.
	/// </summary>
	public class CreateNewReq  : System.Windows.Forms.Form
	{

		/// <summary>
		/// Null until a valid B choice, then a copy of the checked entries in list order.
		/// </summary>
		private string[] deriveFrom; 
		/// <summary>
		/// Holds 'A' or 'B', or ' ' when the dialog closed without a valid choice.
		/// </summary>
		private char type;
		private LinkLabel A;
		private LinkLabel B;
		private LinkLabel linkLabel1;
		private CheckedListBox checkedListBox1;
		private System.Windows.Forms.Label label1;
        private ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		public string[] getDerivFrom()
		{
			return deriveFrom;
		}
		public char RequirementType()
		{
			return type;
		}
		public CreateNewReq(string[] nodeCollection)
		{
			InitializeComponent();
			type = ' ';
			checkedListBox1.Items.AddRange(nodeCollection);
			deriveFrom = null;

     		toolTip1.SetToolTip(
				this.A, "A-Level Requirements(also called customer requirements)."
				);
     		toolTip1.SetToolTip(
				this.B, "B-Level Requirements(also called development requirements) Must select more than one A-spec requirement or choose 'derived'."
				);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			this.A = new System.Windows.Forms.LinkLabel();
			this.B = new System.Windows.Forms.LinkLabel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// A
			// 
			this.A.BackColor = System.Drawing.Color.Transparent;
			this.A.Font = new System.Drawing.Font("Times New Roman", 90F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.A.LinkColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.A.Location = new System.Drawing.Point(80, 24);
			this.A.Name = "A";
			this.A.Size = new System.Drawing.Size(136, 144);
			this.A.TabIndex = 0;
			this.A.TabStop = true;
			this.A.Text = "A";
			this.A.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.A_LinkClicked);
			// 
			// B
			// 
			this.B.BackColor = System.Drawing.Color.Transparent;
			this.B.Font = new System.Drawing.Font("Times New Roman", 90F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.B.LinkColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.B.Location = new System.Drawing.Point(328, 24);
			this.B.Name = "B";
			this.B.Size = new System.Drawing.Size(136, 144);
			this.B.TabIndex = 1;
			this.B.TabStop = true;
			this.B.Text = "B";
			this.B.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.B_LinkClicked);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(328, 88);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabIndex = 0;
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(464, 24);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(80, 140);
			this.checkedListBox1.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label1.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.label1.Location = new System.Drawing.Point(80, 184);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(404, 19);
			this.label1.TabIndex = 3;
			this.label1.Text = "Please choose the type of requirement you want to create";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 200;
			this.toolTip1.ReshowDelay = 100;
			// 
			// CreateNewReq
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(560, 222);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.checkedListBox1,
																		  this.B,
																		  this.A});
			this.Name = "CreateNewReq";
			this.Text = "CreateNewReq";
			this.ResumeLayout(false);

		}
		#endregion

		private void A_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			type = 'A';
			this.Close();
		}

		private void B_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Index 0 is the first entry passed in, which the messages treat as the derived
			// choice, so it may only be checked alone. For example, checking entries 0 and 2 is
			// rejected, while checking 1 and 2 gives a two-element list.
			if (checkedListBox1.CheckedItems.Count == 0)
				MessageBox.Show("You should choice at least one A-spec requirement or just choice DERIVED");
			else if ((checkedListBox1.CheckedItems.Count > 1) && (checkedListBox1.GetItemChecked(0)))
				MessageBox.Show("A derived B-spec requirement can't belong to any A-spec requirement");
			else
			{
				type = 'B';
				deriveFrom = new string[checkedListBox1.CheckedItems.Count];
				checkedListBox1.CheckedItems.CopyTo(deriveFrom, 0);
				this.Close();
			}
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pea)
		{
			// Paints narrow horizontal WhiteSmoke stripes over the form's back color, and the
			// using block disposes the brush after the fill.
			using (System.Drawing.Drawing2D.HatchBrush b = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.NarrowHorizontal, System.Drawing.Color.WhiteSmoke, this.BackColor))
				pea.Graphics.FillRectangle(b, this.ClientRectangle);

		}
	}
}
