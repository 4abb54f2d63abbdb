// Stand-in for the DevExpress XtraEditors library (commercial, not served here): only the members
// that the program calls, built on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class SimpleButton : Button
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }
        public string FieldName { get; }
        public string Caption { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an in-place editor. The grid asks it for a control that shows a value and
    /// reports each change through the given action.
    /// </summary>
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public abstract Control CreateEditor(object value, Action<object> set);
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public char PasswordChar { get; set; }

        public override Control CreateEditor(object value, Action<object> set)
        {
            TextBox tb = new TextBox { Text = Convert.ToString(value), PasswordChar = PasswordChar };
            tb.TextChanged += (s, e) => set(tb.Text);
            return tb;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        /// <summary>
        /// This stub never shows Caption, so the check box has no text. DevExpress draws the
        /// caption beside the box.
        /// </summary>
        public string Caption { get; set; }

        public override Control CreateEditor(object value, Action<object> set)
        {
            CheckBox cb = new CheckBox { Checked = value is bool b && b };
            cb.CheckedChanged += (s, e) => set(cb.Checked);
            return cb;
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        /// <summary>
        /// This stub never reads Buttons, so the combo always shows the plain Windows Forms drop
        /// arrow. In DevExpress, the editor draws the buttons that this list holds.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public List<object> Items { get; } = new List<object>();
        public TextEditStyles TextEditStyle { get; set; }

        public override Control CreateEditor(object value, Action<object> set)
        {
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            cb.Items.AddRange(Items.ToArray());
            cb.SelectedIndex = Items.IndexOf(value);
            if (cb.DropDownStyle == ComboBoxStyle.DropDown)
                cb.Text = Convert.ToString(value);
            cb.SelectedIndexChanged += (s, e) => set(cb.SelectedItem);
            cb.TextUpdate += (s, e) => set(cb.Text);
            return cb;
        }
    }

    /// <summary>
    /// A drop-down of the DataSource rows: it shows DisplayMember and stores ValueMember.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        /// <summary>
        /// This stub never reads Columns, so the drop-down lists only the DisplayMember text of
        /// each row. DevExpress shows these columns in its pop-up.
        /// </summary>
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
        public object DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        private class Secenek
        {
            public object Deger;
            public string Metin;
            public override string ToString() { return Metin; }
        }

        public override Control CreateEditor(object value, Action<object> set)
        {
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            IList liste = DataSource == null ? new object[0] : ListBindingHelper.GetList(DataSource) as IList;
            foreach (object satir in liste)
            {
                PropertyDescriptorCollection alanlar = TypeDescriptor.GetProperties(satir);
                Secenek sec = new Secenek { Deger = alanlar[ValueMember].GetValue(satir), Metin = Convert.ToString(alanlar[DisplayMember].GetValue(satir)) };
                cb.Items.Add(sec);
                if (Equals(sec.Deger, value))
                    cb.SelectedItem = sec;
            }
            cb.SelectedIndexChanged += (s, e) => set(((Secenek)cb.SelectedItem).Deger);
            return cb;
        }
    }
}
