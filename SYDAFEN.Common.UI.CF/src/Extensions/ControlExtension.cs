/*
 * Stateless Windows Forms extension helpers that walk a control tree. Upward searches follow the
 * Parent chain to the nearest ancestor of a given type or interface, and downward searches recurse
 * through Controls to find focus or a control type. The Bind overloads replace whatever bindings a
 * control already has with one new Binding, and the context menu builder turns strings into
 * clickable items that share one handler. Native style changes go through Win32Api using the
 * control's handle. Default-value key handling and backward tab navigation build on the same
 * ancestor searches and on property metadata.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Funcs;
using SYDAFEN.Common.Utility.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Extensions
{
    public static class ControlExtension
    {
        /// <summary>
        /// Searches depth-first. It returns true when the control itself or any nested child is
        /// focused, and it stops at the first focused descendant it finds.
        /// </summary>
        public static bool AnyControlFocused(this Control control)
        {
            Boolean focused = control.Focused;
            var coll = control.Controls.Cast<Control>();
            if ((!focused) && coll.Any())
            {
                foreach (var cnt in coll)
                {
                    focused = cnt.AnyControlFocused();
                    if (focused)
                    {
                        break;
                    }
                }
            }
            return focused;
        }

        /// <summary>
        /// Shorthand for a binding with formatting enabled that updates the source on every
        /// property change.
        /// </summary>
        public static Binding Bind(this Control control, string controlProperty, object source, string dataProperty, object nullValue)
        {
            return control.Bind(controlProperty, source, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue);
        }

        public static Binding Bind(this Control control, string controlProperty, object source, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
        {
            // Clearing first leaves the control with only one binding, so binding a second
            // property through these helpers drops the first.
            control.DataBindings.Clear();
            var bind = new Binding(controlProperty, source, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue);
            control.DataBindings.Add(bind);
            return bind;
        }

        public static Binding Bind(this Control control, string controlProperty, object source, string dataProperty,
            bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue,
            ConvertEventHandler onBindingFormat, ConvertEventHandler onBindingParse, BindingCompleteEventHandler onBindingComplete)
        {
            control.DataBindings.Clear();
            var bind = new Binding(controlProperty, source, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue);
            bind.Format += onBindingFormat;
            bind.Parse += onBindingParse;
            bind.BindingComplete += onBindingComplete;
            control.DataBindings.Add(bind);
            return bind;
        }

        public static ContextMenu ContextMenu(this IEnumerable<string> items, EventHandler handler)
        {
            return items.ContextMenu(handler, true);
        }

        /// <summary>
        /// Null entries are skipped. Every item shares the one handler, so the handler has to tell
        /// items apart by its sender. With prefixAmpersand set, "Edit" becomes "&amp;Edit", which
        /// makes its first letter the access key.
        /// </summary>
        public static ContextMenu ContextMenu(this IEnumerable<string> items, EventHandler handler, bool prefixAmpersand)
        {
            var ctxMenu = new ContextMenu();
            items.Where(item => item != null)
                .ForEach(item =>
                {
                    var menuItem = new MenuItem
                    {
                        Text = prefixAmpersand ? "&" + item : item
                    };
                    menuItem.Click += handler;
                    ctxMenu.MenuItems.Add(menuItem);
                });
            return ctxMenu;
        }

        /// <summary>
        /// Searches only visible children, depth-first, and never checks the starting control
        /// itself. It returns null for a null control or when no visible descendant is focused.
        /// </summary>
        public static Control FindFocusedControl(this Control control)
        {
            Control result = null;

            if (control != null)
            {
                foreach (Control child in control.Controls.Cast<Control>().Where(ctrl => ctrl.Visible))
                {
                    if (child.Focused)
                    {
                        result = child;
                        break;
                    }
                    if (result == null)
                    {
                        result = child.FindFocusedControl();
                    }
                }
            }

            return result;
        }

        public static void ForceUpper(this TextBox c)
        {
            Win32Api.UpdateWindowStyle(c.Handle, 
                0x2010,
                0x0008);
        }

        public static void ForceUpper(this ComboBox c)
        {
            Win32Api.UpdateWindowStyle(c.Handle,
                0x6000,
                0x2000);
        }

        /// <summary>
        /// Returns the container itself when it is already a T. Otherwise it checks the direct
        /// children first, then recurses into each child in order and keeps the first match, or
        /// returns null when there is none.
        /// </summary>
        public static T GetChildControlOfType<T>(this Control containerControl)
            where T : Control
        {
            var t = default(T);

            if (containerControl is T)
            {
                t = containerControl as T;
            }
            else
            {
                var ctrls = containerControl.Controls.Cast<Control>().ToList();
                // Takes the first direct child of type T when there are several.
                t = ctrls.OfType<T>().FirstOrDefault();
                if (t == null)
                {
                    ctrls.ForEach(ctrl =>
                    {
                        if (t == null)
                        {
                            t = ctrl.GetChildControlOfType<T>();
                        }
                    });
                }
            }

            return t;
        }

        /// <summary>
        /// The search starts at the parent, so a control that is itself an IView is not returned.
        /// The result is null when no ancestor implements IView.
        /// </summary>
        public static IView GetIView(this Control control)
        {
            var result = control.Parent;
            while (result != null && !(result is IView))
            {
                result = result.Parent;
            }
            return result as IView;
        }

        /// <summary>
        /// As in GetIView, the search starts above the control, and the result is null when there
        /// is no BaseForm ancestor.
        /// </summary>
        public static BaseForm GetParentForm(this Control control)
        {
            Control result = control.Parent;
            while (result != null && !(result is BaseForm))
            {
                result = result.Parent;
            }
            return result as BaseForm;
        }

        /// <summary>
        /// Unlike the other ancestor walks, this one starts with the control itself, so a control
        /// of type T returns itself.
        /// </summary>
        public static T GetParentOfType<T>(this Control ctrl)
            where T : class
        {
            Control parent = ctrl;
            while (parent != null && !(parent is T))
            {
                parent = parent.Parent;
            }
            return parent as T;
        }

        /// <summary>
        /// Applies the metadata's default value to the control and reports whether it did. Without
        /// metadata or a default value, nothing changes and false is returned.
        /// </summary>
        public static Boolean HandleDefaultValueKey(this Control control, PropertyMetadata metadata)
        {
            Boolean supportsDefaultValue = false;
            if (metadata != null && metadata.HasDefaultValue)
            {
                // Controls other than text boxes and combo boxes always take the default.
                supportsDefaultValue = !(control is TextBox) && !(control is ComboBox);
                if (!supportsDefaultValue)
                {
                    // Text boxes and combo boxes take the default when the property is non-numeric
                    // or integral, or when the box is still blank. For example, a box for another
                    // numeric type that already holds "12" keeps its text, and the method returns
                    // false.
                    supportsDefaultValue = (
                        !metadata.NumericType.HasValue ||
                        metadata.NumericType == SYDAFEN.Common.Utility.Numerics.Numeric.Int ||
                        metadata.NumericType == SYDAFEN.Common.Utility.Numerics.Numeric.Short ||
                        metadata.NumericType == SYDAFEN.Common.Utility.Numerics.Numeric.Byte ||
                        control.Text.IsNullOrWhiteSpace());
                }
            }

            if (supportsDefaultValue)
            {
                control.Text = ((PropertyMetadata)metadata).DefaultValue.ToString();
                var txt = control as TextBox;
                if (txt != null)
                {
                    // Selecting the inserted default lets the next keystroke overwrite it.
                    txt.SelectAll();
                }
            }

            return supportsDefaultValue;
        }

        /// <summary>
        /// True only for the '.' key on a property that has a default and is non-numeric, integral,
        /// or currently null, which is the same numeric rule HandleDefaultValueKey uses. The
        /// metadata must be a PropertyMetadata, because it is cast without a check.
        /// </summary>
        public static Boolean KeyCharHasDefaultValue(Char c, ControlMetadata metadata, Object value)
        {
            Boolean b = (c == '.') &&
                        ((PropertyMetadata)metadata).HasDefaultValue &&
                        (!((PropertyMetadata)metadata).NumericType.HasValue ||
                         ((PropertyMetadata)metadata).NumericType == SYDAFEN.Common.Utility.Numerics.Numeric.Int ||
                         ((PropertyMetadata)metadata).NumericType == SYDAFEN.Common.Utility.Numerics.Numeric.Short ||
                         ((PropertyMetadata)metadata).NumericType == SYDAFEN.Common.Utility.Numerics.Numeric.Byte ||
                         value == null);
            return b;
        }

        public static void MakeMultiLine(this ButtonBase b)
        {
            Win32Api.UpdateWindowStyle(b.Handle, 0, 0x2000);
        }

        public static void NumbersOnly(this TextBox c)
        {
            Win32Api.UpdateWindowStyle(c.Handle, 
                0x0018,
                0x2000);
        }

        public static void NumbersOnly(this ComboBox c)
        {
            // The digits-only style belongs to the combo box's edit child (GW_CHILD = 5).
            var edit = Win32Api.GetWindow(c.Handle, 5);
            // When no edit child window is found, nothing is changed.
            if (edit != IntPtr.Zero)
                Win32Api.UpdateWindowStyle(edit,
                    0x0018,
                    0x2000);
        }

        /// <summary>
        /// Only the nearest IReadOnly ancestor decides, and ancestors further out are ignored. The
        /// result is false when there is no such ancestor.
        /// </summary>
        public static Boolean ParentIsReadonly(this Control control)
        {
            Control result = control.Parent;
            while (result != null && !(result is IReadOnly))
            {
                result = result.Parent;
            }
            return (result != null) && ((IReadOnly)result).ReadOnly;
        }

        public static ISectionContainer ParentSectionContainer(this Control control)
        {
            Control result = control.Parent;
            while (result != null && !(result is ISectionContainer))
            {
                result = result.Parent;
            }
            return result as ISectionContainer;
        }

        public static void RemoveStyles(this TextBox c)
        {
            Win32Api.RemoveWindowStyle(c.Handle,
                0x2018);
        }

        /// <summary>
        /// Moves focus backwards only when this control has focus. It needs an
        /// IEditControlContainer ancestor, because the container is used without a null check.
        /// </summary>
        public static void RetreatToPriorControl(this Control currentControl)
        {
            if (currentControl.Focused)
            {
                Control parent = currentControl.Parent;
                while (parent != null && !(parent is IEditControlContainer))
                {
                    parent = parent.Parent;
                }
                IEditControlContainer container = parent as IEditControlContainer;

                // Picks the control with the highest TabIndex below the current one among enabled,
                // visible, non-label controls. It skips read-only text boxes unless their ancestor
                // chain is read-only. For example, with tab indexes 2, 4 and 6, focus on 6 and 4
                // disabled, focus goes to 2.
                var control = (container.EditControls.Where(ctrl =>
                ctrl.TabIndex < currentControl.TabIndex &&
                !(ctrl is Label) &&
                ctrl.Enabled && ctrl.Visible &&
                !(ctrl is TextBox && ((TextBox)ctrl).ReadOnly && !ctrl.ParentIsReadonly()))
                    .OrderByDescending(ctrl => ctrl.TabIndex)).FirstOrDefault();
                // When nothing earlier qualifies, focus wraps to the highest TabIndex in the
                // container without applying the filters. For example, from 2 above, focus goes to
                // 6. An empty EditControls makes First throw.
                if (control == null)
                {
                    control = container.EditControls.OrderByDescending(ctrl => ctrl.TabIndex).First();
                }
                control.Focus();
            }
        }

        /// <summary>
        /// Does nothing unless the control is an ISectionMember with a section set and has a
        /// section container ancestor. In that case the container's CurrentSection becomes the
        /// member's section.
        /// </summary>
        public static void SetContainersCurrentSection(this Control control)
        {
            var mbr = control as ISectionMember;
            if (mbr != null)
            {
                if (mbr.Section.HasValue)
                {
                    var container = control.ParentSectionContainer();
                    if (container != null)
                    {
                        container.CurrentSection = mbr.Section.Value;
                    }
                }
            }
        }
    }
}
