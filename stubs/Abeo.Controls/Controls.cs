// Stand-in for the Abeo.Controls UI library, which no registry serves: the controls are the plain
// WinForms controls they extend, and the style properties the designer sets are plain properties.
namespace Abeo.Controls.Common {
   public enum Corners { None = 0, All = 15 }
   public enum SizeMode { Normal, Stretch, Zoom }
   public enum TagLocation { Left, Right, Top, Bottom }
}

namespace Abeo.Controls.Roundable {
   using System;
   using System.Drawing;
   using System.Drawing.Drawing2D;
   using System.Windows.Forms;
   using Abeo.Controls.Common;

   /// <summary>A text box that raises EditFinished on Enter or on leaving it; with EnforceContent
   /// Double it puts back its last valid number when the text is not one.</summary>
   public class RoundTextbox : TextBox {
      public enum EnforceType { None, Double }

      string _valid;
      public event EventHandler EditFinished;
      public EnforceType EnforceContent { get; set; }
      public Color BorderColor { get; set; }
      public Corners BorderCorners { get; set; }
      public int BorderRadius { get; set; }
      public int BorderThickness { get; set; }
      public Color ContentBackColor { get => base.BackColor; set => base.BackColor = value; }
      public Color ContentBackColorChecked { get; set; }
      public Color ContentBackColorMouseDown { get; set; }
      public Color ContentBackColorMouseOver { get; set; }
      public bool DebugMode { get; set; }
      public Color ForeColorChecked { get; set; }
      public Color ForeColorMouseDown { get; set; }
      public Color ForeColorMouseOver { get; set; }
      public Image Icon { get; set; }
      public float IconPortion { get; set; }
      public int IconSize { get; set; }
      public bool IconVisible { get; set; }
      public Image Image { get; set; }
      public SizeMode ImageSizeMode { get; set; }
      public InterpolationMode InterpolationMode { get; set; }
      public SmoothingMode SmoothingMode { get; set; }
      public Color TagColor { get; set; }
      public TagLocation TagLocation { get; set; }
      public int TagOffset { get; set; }
      public bool TagVisible { get; set; }
      public int TagWidth { get; set; }
      public ContentAlignment TextAlignment { get; set; }
      public TextImageRelation TextIconRelation { get; set; }

      // The box draws its content colour; a transparent back colour is left to the panel behind.
      public override Color BackColor {
         get => base.BackColor;
         set { if (value.A == 255) base.BackColor = value; }
      }

      public override string Text {
         get => base.Text;
         set { base.Text = value; this._valid = value; }
      }

      protected override void OnKeyDown(KeyEventArgs e) {
         base.OnKeyDown(e);
         if (e.KeyCode == Keys.Enter) {
            e.SuppressKeyPress = true;
            this.FinishEdit();
         }
      }

      protected override void OnLeave(EventArgs e) {
         base.OnLeave(e);
         this.FinishEdit();
      }

      void FinishEdit() {
         if (this.EnforceContent == EnforceType.Double && !double.TryParse(base.Text, out _))
            base.Text = this._valid;
         this._valid = base.Text;
         this.EditFinished?.Invoke(this, EventArgs.Empty);
      }
   }
}

namespace Abeo.Controls {
   using System;
   using System.Drawing;
   using System.Drawing.Drawing2D;
   using System.Windows.Forms;

   public class FlatPanel : Panel { }

   public class FlatLabel : Label { }

   public class FlatButton : Button {
      public Color BorderColor { get; set; }
      public int BorderSize { get; set; }
      public Color MouseDownBackColor { get; set; }
      public Color MouseOverBackColor { get; set; }
   }

   public class FlatCheckBox : CheckBox {
      public Color ColorOFF { get; set; }
      public Color ColorON { get; set; }
      public Color ColorSwitch { get; set; }
      public Color ColorSwitchText { get; set; }
      public InterpolationMode InterpolationMode { get; set; }
      public SmoothingMode SmoothingMode { get; set; }
      public int SwitchHeight { get; set; }
   }

   /// <summary>An owner-drawn combo box that draws its items in the item list colours.</summary>
   public class FlatComboBox : ComboBox {
      public Color BorderColor { get; set; }
      public Color ButtonBackColor { get; set; }
      public Color ButtonForeColor { get; set; }
      public Color ItemListBackColor { get; set; }
      public Color ItemListForeColor { get; set; }
      public Color ItemListSelectedBackColor { get; set; }
      public Color ItemListSelectedForeColor { get; set; }

      protected override void OnDrawItem(DrawItemEventArgs e) {
         bool selected = (e.State & DrawItemState.Selected) != 0;
         bool edit = (e.State & DrawItemState.ComboBoxEdit) != 0;
         using (var back = new SolidBrush(edit ? this.BackColor : selected ? this.ItemListSelectedBackColor : this.ItemListBackColor))
            e.Graphics.FillRectangle(back, e.Bounds);
         if (e.Index >= 0)
            TextRenderer.DrawText(e.Graphics, this.GetItemText(this.Items[e.Index]), this.Font, e.Bounds,
               edit ? this.ForeColor : selected ? this.ItemListSelectedForeColor : this.ItemListForeColor,
               TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
         base.OnDrawItem(e);
      }
   }

   /// <summary>A read-only grid over its DataSource table; float and double columns use
   /// NumberFormat.</summary>
   public class AdvancedDataGrid : DataGridView {
      public AdvancedDataGrid() {
         this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
         this.ReadOnly = true;
         this.AllowUserToAddRows = false;
         this.RowHeadersVisible = false;
         this.EnableHeadersVisualStyles = false;
         this.BorderStyle = BorderStyle.None;
      }

      public string NumberFormat { get; set; }
      public Color CellBorderColor { get => this.GridColor; set => this.GridColor = value; }
      public bool CellColorMode { get; set; }
      public int CellTextPadding { get; set; }
      public bool ColumnBorderOnly { get; set; }
      public bool ExpandLastColumn { get; set; }
      public Color HeaderBackColor { get => this.ColumnHeadersDefaultCellStyle.BackColor; set => this.ColumnHeadersDefaultCellStyle.BackColor = this.BackgroundColor = value; }
      public Font HeaderFont { get => this.ColumnHeadersDefaultCellStyle.Font; set => this.ColumnHeadersDefaultCellStyle.Font = value; }
      public Color HeaderForeColor { get => this.ColumnHeadersDefaultCellStyle.ForeColor; set => this.ColumnHeadersDefaultCellStyle.ForeColor = value; }
      public Color ItemBackColorEven { get => this.RowsDefaultCellStyle.BackColor; set => this.RowsDefaultCellStyle.BackColor = value; }
      public Color ItemBackColorOdd { get => this.AlternatingRowsDefaultCellStyle.BackColor; set => this.AlternatingRowsDefaultCellStyle.BackColor = value; }
      public Color ItemForeColorEven { get => this.RowsDefaultCellStyle.ForeColor; set => this.RowsDefaultCellStyle.ForeColor = value; }
      public Color ItemForeColorOdd { get => this.AlternatingRowsDefaultCellStyle.ForeColor; set => this.AlternatingRowsDefaultCellStyle.ForeColor = value; }
      public Color SelectionColor { get; set; }
      public bool ShowHeader { get => this.ColumnHeadersVisible; set => this.ColumnHeadersVisible = value; }
      public bool ShowSelection { get; set; }
      public bool StretchRows { get; set; }

      protected override void OnColumnAdded(DataGridViewColumnEventArgs e) {
         base.OnColumnAdded(e);
         if (e.Column.ValueType == typeof(float) || e.Column.ValueType == typeof(double))
            e.Column.DefaultCellStyle.Format = this.NumberFormat;
      }
   }

   /// <summary>The Solarized palette's two colours that the program uses.</summary>
   public static class SolarizedColor {
      public static readonly Color Base03 = Color.FromArgb(0, 43, 54);
      public static readonly Color Base3 = Color.FromArgb(253, 246, 227);
   }

   /// <summary>Dark menu colours, so that light menu text shows on the drop-downs.</summary>
   public class ToolStripColorTable : ProfessionalColorTable {
      static readonly Color Back = Color.FromArgb(0, 43, 54), Hot = Color.FromArgb(0, 142, 212);

      // Mono does not hand a menu strip's renderer on to its drop-downs as .NET does: they take
      // the manager's renderer, so that one gets these colours too.
      public ToolStripColorTable() {
         ToolStripManager.Renderer = new ToolStripProfessionalRenderer(this);
      }

      public override Color ToolStripDropDownBackground => Back;
      public override Color ImageMarginGradientBegin => Back;
      public override Color ImageMarginGradientMiddle => Back;
      public override Color ImageMarginGradientEnd => Back;
      public override Color MenuBorder => Back;
      public override Color MenuItemBorder => Hot;
      public override Color MenuItemSelected => Hot;
      public override Color MenuItemSelectedGradientBegin => Hot;
      public override Color MenuItemSelectedGradientEnd => Hot;
      public override Color MenuItemPressedGradientBegin => Back;
      public override Color MenuItemPressedGradientEnd => Back;
      public override Color MenuStripGradientBegin => Back;
      public override Color MenuStripGradientEnd => Back;
      public override Color ToolStripGradientBegin => Back;
      public override Color ToolStripGradientMiddle => Back;
      public override Color ToolStripGradientEnd => Back;
   }
}
