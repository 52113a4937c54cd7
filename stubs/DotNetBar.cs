// Stand-in for the commercial WinForms control suite (namespaces DevComponents.DotNetBar,
// DevComponents.DotNetBar.Controls and DevComponents.DotNetBar.Metro.ColorTables), which no
// registry serves. Each control is the standard WinForms control it is built on, with the members
// that the designer files set. AdvPropertyGrid is a PropertyGrid that lets its owner convert the
// shown values and choose the editors through two events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eStyle { Office2007Black }

    public enum eButtonColor { OrangeWithBackground }

    public enum eDotNetBarStyle { StyleManagerControlled }

    public enum eCornerType { Square }

    public enum ePropertyGridHelpType { Panel }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>
    /// Holds the application-wide style that the designer sets.
    /// </summary>
    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public class ConvertValueEventArgs : EventArgs
    {
        public object TypedValue { get; set; }
        public string StringValue { get; set; }
        public bool IsConverted { get; set; }
    }

    public delegate void ConvertValueEventHandler(object sender, ConvertValueEventArgs e);

    public class ProvideUITypeEditorEventArgs : EventArgs
    {
        public PropertyDescriptor PropertyDescriptor { get; set; }
        public UITypeEditor UITypeEditor { get; set; }
        public bool EditorSpecified { get; set; }
    }

    public delegate void ProvideUITypeEditorEventHandler(object sender, ProvideUITypeEditorEventArgs e);

    /// <summary>
    /// Shows the properties that all SelectedObjects share. Every value shown goes through
    /// ConvertPropertyValueToString and every property asks ProvideUITypeEditor for its editor.
    /// </summary>
    public class AdvPropertyGrid : PropertyGrid, ISupportInitialize
    {
        object[] selectedObjects = new object[0];
        ePropertyGridHelpType helpType;

        public event ConvertValueEventHandler ConvertPropertyValueToString;
        public event ProvideUITypeEditorEventHandler ProvideUITypeEditor;

        public Color GridLinesColor
        {
            get { return LineColor; }
            set { LineColor = value; }
        }

        public ePropertyGridHelpType HelpType
        {
            get { return helpType; }
            set
            {
                helpType = value;
                HelpVisible = value == ePropertyGridHelpType.Panel;
            }
        }

        public new object[] SelectedObjects
        {
            get { return selectedObjects; }
            set
            {
                selectedObjects = value ?? new object[0];
                base.SelectedObjects = selectedObjects.Select(o => (object)new GridObject(this, o)).ToArray();
            }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }

        /// <summary>
        /// What the grid is given in place of each selected object: its properties, each wrapped
        /// so that the grid's owner takes part in showing and editing it.
        /// </summary>
        class GridObject : CustomTypeDescriptor
        {
            readonly AdvPropertyGrid grid;
            readonly object target;

            public GridObject(AdvPropertyGrid grid, object target)
                : base(TypeDescriptor.GetProvider(target).GetTypeDescriptor(target))
            {
                this.grid = grid;
                this.target = target;
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return new PropertyDescriptorCollection(TypeDescriptor.GetProperties(target, attributes)
                    .Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new GridProperty(grid, p)).ToArray());
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            /// <summary>
            /// The grid keeps working on this object, so that it never sees the unwrapped
            /// properties; GridProperty reads and writes the target behind it.
            /// </summary>
            public override object GetPropertyOwner(PropertyDescriptor pd)
            {
                return this;
            }

            internal static object Target(object component)
            {
                var gridObject = component as GridObject;
                return gridObject != null ? gridObject.target : component;
            }
        }

        class GridProperty : PropertyDescriptor
        {
            readonly AdvPropertyGrid grid;
            readonly PropertyDescriptor inner;
            TypeConverter converter;

            public GridProperty(AdvPropertyGrid grid, PropertyDescriptor inner)
                : base(inner)
            {
                this.grid = grid;
                this.inner = inner;
            }

            public override Type ComponentType { get { return inner.ComponentType; } }
            public override bool IsReadOnly { get { return inner.IsReadOnly; } }
            public override Type PropertyType { get { return inner.PropertyType; } }
            public override TypeConverter Converter { get { return converter ?? (converter = new GridConverter(grid, inner.Converter)); } }

            public override bool CanResetValue(object component) { return inner.CanResetValue(GridObject.Target(component)); }
            public override object GetValue(object component) { return inner.GetValue(GridObject.Target(component)); }
            public override void ResetValue(object component) { inner.ResetValue(GridObject.Target(component)); }
            public override void SetValue(object component, object value) { inner.SetValue(GridObject.Target(component), value); }
            public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(GridObject.Target(component)); }

            public override object GetEditor(Type editorBaseType)
            {
                if (editorBaseType == typeof(UITypeEditor) && grid.ProvideUITypeEditor != null)
                {
                    var e = new ProvideUITypeEditorEventArgs { PropertyDescriptor = inner };
                    grid.ProvideUITypeEditor(grid, e);
                    if (e.EditorSpecified)
                        return e.UITypeEditor;
                }
                return inner.GetEditor(editorBaseType);
            }
        }

        /// <summary>
        /// The property's own converter, except that the text shown for a value is the owner's
        /// when its ConvertPropertyValueToString handler converts it.
        /// </summary>
        class GridConverter : TypeConverter
        {
            readonly AdvPropertyGrid grid;
            readonly TypeConverter inner;

            public GridConverter(AdvPropertyGrid grid, TypeConverter inner)
            {
                this.grid = grid;
                this.inner = inner;
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value != null && grid.ConvertPropertyValueToString != null)
                {
                    var e = new ConvertValueEventArgs { TypedValue = value };
                    grid.ConvertPropertyValueToString(grid, e);
                    if (e.IsConverted)
                        return e.StringValue;
                }
                return inner.ConvertTo(context, culture, value, destinationType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) { return inner.CanConvertTo(context, destinationType); }
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return inner.CanConvertFrom(context, sourceType); }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return inner.GetStandardValuesSupported(context); }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return inner.GetStandardValuesExclusive(context); }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return inner.GetStandardValues(context); }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                return inner.ConvertFrom(context, culture, value);
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class DataGridViewLabelXColumn : DataGridViewTextBoxColumn
    {
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}
