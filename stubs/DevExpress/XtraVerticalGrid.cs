// Stand-in for the DevExpress XtraVerticalGrid library (commercial, not served here): a property
// grid and its description pane with only the members that the program calls, built on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum TreeButtonStyle { Default, TreeView, ExplorerBar }

    public enum PropertySort { NoSort, Alphabetical }

    public class PropertyGridOptionsBehavior
    {
        public PropertySort PropertySort { get; set; }
    }

    /// <summary>
    /// Shows the selected object's properties as one category row per [Category], each holding
    /// one editor row per property, and writes every change to the object at once.
    /// </summary>
    public class PropertyGridControl : Panel, ISupportInitialize
    {
        private object secili;
        private readonly TableLayoutPanel tablo = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };

        public PropertyGridControl()
        {
            AutoScroll = true;
            tablo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tablo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            Controls.Add(tablo);
        }

        public List<DefaultEditor> DefaultEditors { get; } = new List<DefaultEditor>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        /// <summary>
        /// This stub stores TreeButtonStyle but never uses it. Category rows here are plain bold
        /// labels that cannot be collapsed, unlike in DevExpress.
        /// </summary>
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public PropertyGridOptionsBehavior OptionsBehavior { get; } = new PropertyGridOptionsBehavior();
        public VGridRows Rows { get; } = new VGridRows();
        public BaseRow FocusedRow { get; private set; }
        public event EventHandler FocusedRowChanged;

        public object SelectedObject
        {
            get { return secili; }
            // Here the setter only stores the object, so RetrieveFields must be called before any
            // rows appear. DevExpress rebuilds the rows itself when SelectedObject changes.
            set { secili = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Builds the rows anew from the selected object's property descriptors.
        /// </summary>
        public void RetrieveFields()
        {
            Rows.Clear();
            tablo.SuspendLayout();
            tablo.Controls.Clear();
            tablo.RowCount = 0;
            if (secili != null)
            {
                IEnumerable<PropertyDescriptor> alanlar = TypeDescriptor.GetProperties(secili).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable);
                IEnumerable<IGrouping<string, PropertyDescriptor>> gruplar = alanlar.GroupBy(p => p.Category);
                if (OptionsBehavior.PropertySort == PropertySort.Alphabetical)
                    gruplar = gruplar.OrderBy(g => g.Key);
                foreach (IGrouping<string, PropertyDescriptor> grup in gruplar)
                {
                    BaseRow kategori = new BaseRow { Name = "category" + grup.Key.Replace(' ', '_') };
                    Rows.Add(kategori);
                    Label baslik = new Label { Text = grup.Key, UseMnemonic = false, Dock = DockStyle.Fill, AutoSize = true, BackColor = SystemColors.ControlDark, Font = new Font(Font, FontStyle.Bold) };
                    tablo.Controls.Add(baslik, 0, tablo.RowCount);
                    tablo.SetColumnSpan(baslik, 2);
                    tablo.RowCount++;
                    IEnumerable<PropertyDescriptor> satirlar = OptionsBehavior.PropertySort == PropertySort.Alphabetical ? grup.OrderBy(p => p.DisplayName) : (IEnumerable<PropertyDescriptor>)grup;
                    foreach (PropertyDescriptor alan in satirlar)
                        SatirEkle(kategori, alan);
                }
            }
            tablo.ResumeLayout();
        }

        private void SatirEkle(BaseRow kategori, PropertyDescriptor alan)
        {
            BaseRow satir = new BaseRow { Name = "row" + alan.Name, Descriptor = alan, Index = tablo.RowCount++ };
            satir.Properties.Changed = () => EditorKur(satir);
            kategori.ChildRows.Add(satir);
            Label etiket = new Label { Text = alan.DisplayName, UseMnemonic = false, Dock = DockStyle.Fill, AutoSize = true };
            tablo.Controls.Add(etiket, 0, satir.Index);
            EditorKur(satir);
            etiket.Click += (s, e) => satir.Editor.Focus();
        }

        /// <summary>
        /// Puts the row's editor in its cell: RowEdit if set, else the default editor for the
        /// property's type, else a text box.
        /// </summary>
        private void EditorKur(BaseRow satir)
        {
            PropertyDescriptor alan = satir.Descriptor;
            RepositoryItem edit = satir.Properties.RowEdit
                ?? DefaultEditors.Where(d => d.EditingType == alan.PropertyType).Select(d => d.Edit).FirstOrDefault()
                ?? new RepositoryItemTextEdit();
            if (satir.Editor != null)
                tablo.Controls.Remove(satir.Editor);
            // The value is written to the object on every change of the editor, including each
            // keystroke in a text box. When its type differs from the property's, it is first
            // converted through the property's TypeConverter. DevExpress instead posts the value
            // when the editor is closed or validated.
            satir.Editor = edit.CreateEditor(alan.GetValue(secili), deger =>
                alan.SetValue(secili, deger == null || alan.PropertyType.IsInstanceOfType(deger) ? deger : alan.Converter.ConvertFrom(deger)));
            satir.Editor.Dock = DockStyle.Fill;
            satir.Editor.Enter += (s, e) =>
            {
                FocusedRow = satir;
                FocusedRowChanged?.Invoke(this, EventArgs.Empty);
            };
            tablo.Controls.Add(satir.Editor, 1, satir.Index);
        }
    }

    /// <summary>
    /// Shows the [Description] of the grid's focused row.
    /// </summary>
    public class PropertyDescriptionControl : Panel
    {
        private PropertyGridControl grid;
        private readonly Label aciklama = new Label { Dock = DockStyle.Fill, UseMnemonic = false };

        public PropertyDescriptionControl()
        {
            Controls.Add(aciklama);
        }

        public PropertyGridControl PropertyGrid
        {
            get { return grid; }
            set
            {
                grid = value;
                grid.FocusedRowChanged += (s, e) => aciklama.Text = grid.FocusedRow.Descriptor.Description;
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem edit)
        {
            EditingType = editingType;
            Edit = edit;
        }
        public Type EditingType { get; }
        public RepositoryItem Edit { get; }
    }

    public class RowProperties
    {
        private RepositoryItem rowEdit;
        internal Action Changed;

        public RepositoryItem RowEdit
        {
            get { return rowEdit; }
            set { rowEdit = value; Changed?.Invoke(); }
        }
    }

    public class BaseRow
    {
        internal PropertyDescriptor Descriptor;
        internal int Index;

        public string Name { get; set; }
        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; } = new VGridRows();
        public Control Editor { get; internal set; }
    }

    public class VGridRows : List<BaseRow>
    {
        public BaseRow this[string name]
        {
            get { return Find(r => r.Name == name); }
        }
    }
}
