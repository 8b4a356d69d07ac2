/*
 * Contract for controls that bind one of their own properties to a property of a data source, and
 * that report their binding state and metadata.
 */
namespace SYDAFEN.Common.UI.Core
{
    using System.Windows.Forms;
    using SYDAFEN.Common.Processor.View.Metadata.Core;

    public interface IBind
    {
        bool IsBound { get; }
        ControlMetadata Metadata { get; }
        /// <summary>
        /// These overloads differ only in which of control property, data property and null value
        /// the caller gives; the implementer decides what fills the ones left out.
        /// </summary>
        void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue);
        void Bind(string controlProperty, object bindingSource, string dataProperty);
        void Bind(object bindingSource, string dataProperty, object nullValue);
        void Bind(object bindingSource, string dataProperty);
        void Bind(string controlProperty, object bindingSource, object nullValue);
        void Bind(string controlProperty, object bindingSource);
        void Bind(object bindingSource);
        void Bind(object bindingSource, object nullValue);

        /// <summary>
        /// The fullest form adds the Windows Forms formatting switch and the DataSourceUpdateMode,
        /// which decides when edits are written back to the source.
        /// </summary>
        void Bind(
            string controlProperty,
            object bindingSource,
            string dataProperty,
            bool formattingEnabled,
            DataSourceUpdateMode dataSourceUpdateMode,
            object nullValue);

        /// <summary>
        /// Reverses Bind, and IsBound reports which state the control is in.
        /// </summary>
        void UnBind();
    }
}
