using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Extensions
{
  public static class ControlExtension
  {
    // Common.UI's Mono paths (bindings, the DataGrid's data source) are told the runtime once.
    internal static readonly bool _IsMono = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// Binds with formatting on and the source updated on every property change, so the source sees
    /// each keystroke.
    /// </summary>
    public static System.Windows.Forms.Binding Bind(this Control control, string controlProperty, object source, string dataProperty, object nullValue)
    {
      return control.Bind(controlProperty, source, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue);
    }

    /// <summary>
    /// Drops every binding of the control. Under Mono a binding taken off the collection still writes the
    /// control's value into its source, so each is first set to write nothing.
    /// </summary>
    public static void ClearBindings(this Control control)
    {
      foreach (System.Windows.Forms.Binding binding in control.DataBindings)
        binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
      control.DataBindings.Clear();
    }

    public static System.Windows.Forms.Binding Bind(this Control control, string controlProperty, object source, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode,
        object nullValue)
    {
      // Any earlier bindings on the control are dropped first, so a control holds only this one
      // binding after the call.
      control.ClearBindings();
      var binding = new System.Windows.Forms.Binding(controlProperty, source, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue);
      // Mono's constructor drops formattingEnabled, so a text that does not parse yet throws there rather
      // than writing nothing, as on .NET.
      if (_IsMono)
        binding.FormattingEnabled = formattingEnabled;
      control.DataBindings.Add(binding);
      control.ReadValueOnSourceChange(binding);
      return binding;
    }

    public static System.Windows.Forms.Binding Bind(this Control control, string controlProperty, object source, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode,
      object nullValue, ConvertEventHandler onBindingFormat, ConvertEventHandler onBindingParse, BindingCompleteEventHandler onBindingComplete)
    {
      // Clears old bindings before attaching handlers, so repeated calls leave one binding and one
      // set of handlers.
      control.ClearBindings();
      var binding = new System.Windows.Forms.Binding(controlProperty, source, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue);
      binding.Format += onBindingFormat;
      binding.Parse += onBindingParse;
      binding.BindingComplete += onBindingComplete;
      if (_IsMono)
        binding.FormattingEnabled = formattingEnabled;
      control.DataBindings.Add(binding);
      control.ReadValueOnSourceChange(binding);
      return binding;
    }

    /// <summary>
    /// Mono's binding does not read the value again when the source reports it changed, as .NET's does:
    /// under Mono the control reads it then itself, writing nothing back while it shows the value. As on
    /// .NET, the change the binding's own write makes (it parses the control's value first) is not read
    /// back, so the text being typed stays as typed.
    /// </summary>
    private static void ReadValueOnSourceChange(this Control control, System.Windows.Forms.Binding binding)
    {
      if (!_IsMono ||
          !(((binding.DataSource as BindingSource)?.Current ?? binding.DataSource) is System.ComponentModel.INotifyPropertyChanged source))
        return;

      var writing = false;
      binding.Parse += (sender, e) =>
      {
        if (control.IsHandleCreated)
        {
          writing = true;
          control.BeginInvoke(new Action(() => writing = false));
        }
      };

      System.ComponentModel.PropertyChangedEventHandler handler = null;
      handler = (sender, e) =>
      {
        // A binding taken off the control reads nothing more.
        if (control.DataBindings[binding.PropertyName] != binding)
          source.PropertyChanged -= handler;
        else if (!writing && e.PropertyName == binding.BindingMemberInfo.BindingField)
        {
          var updateMode = binding.DataSourceUpdateMode;
          binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
          binding.ReadValue();
          binding.DataSourceUpdateMode = updateMode;
        }
      };
      source.PropertyChanged += handler;
    }

    public static ContextMenu ContextMenu(this IEnumerable<string> items, EventHandler handler)
    {
      return items.ContextMenu(handler, true);
    }

    /// <summary>
    /// Null items are skipped; every menu item shares one click handler, and the prefixAmpersand
    /// flag is not read here.
    /// </summary>
    public static ContextMenu ContextMenu(this IEnumerable<string> items, EventHandler handler, bool prefixAmpersand)
    {
      var result = new ContextMenu();
      items.Where(item => item != null).ForEach(item =>
      {
        var menuItem = new MenuItem { Text = item };
        menuItem.Click += handler;
        result.MenuItems.Add(menuItem);
      });
      return result;
    }

    /// <summary>
    /// Recursively searches the control's Controls collection for a focused control and returns the relevant control
    /// </summary>
    /// <param name="control"></param>
    /// <returns>Focused Control</returns>
    public static Control FindFocusedControl(this Control control)
    {
      Control result = null;
      if (control != null)
      {
        // Hidden controls and their children are skipped, so focus inside a hidden panel is not
        // found.
        foreach (var ctrl in control.Controls.Cast<Control>().Where(ctrl => ctrl.Visible))
        {
          if (ctrl.Focused)
          {
            result = ctrl;
            break;
          }

          // The first visible child whose subtree holds focus wins; a null control gives null.
          if (result == null)
            result = ctrl.FindFocusedControl();
        }
      }

      return result;
    }

    /// <summary>
    /// Recursively searches the control's Controls collection for a focused control and returns an indicator of whether 
    /// any control has focus or not.
    /// </summary>
    /// <param name="control"></param>
    /// <returns><c>true</c> if any control has focus; otherwise <c>false</c></returns>
    /// <remarks>This routine is useful for cases where it's fine to just know if some control has focus that we don't need
    /// to actually know which one it is.</remarks>
    public static bool AnyControlFocused(this Control control)
    {
      // Checks this control itself first, then descends depth first and stops at the first focused
      // one; unlike FindFocusedControl, hidden controls are searched too.
      var focused = control.Focused;
      var controls = control.Controls.Cast<Control>();
      if (!focused && controls.Any())
      {
        foreach (var ctrl in controls)
        {
          focused = ctrl.AnyControlFocused();
          if (focused)
            break;
        }
      }
      return focused;
    }

    /// <summary>
    /// Does nothing unless the control is a section member with a section and has a section
    /// container among its parents.
    /// </summary>
    public static void SetContainersCurrentSection(this Control control)
    {
      var sectionMember = control as ISectionMember;
      if (sectionMember != null)
      {
        if (sectionMember.Section != null)
        {
          var sectionContainer = control.ParentSectionContainer();
          if (sectionContainer != null)
            sectionContainer.CurrentSection = sectionMember.Section.Value;
        }
      }
    }

    /// <summary>
    /// Walks up from the parent, never the control itself, and returns null when no container is
    /// found.
    /// </summary>
    public static ISectionContainer ParentSectionContainer(this Control control)
    {
      var parent = control.Parent;
      while (parent != null && !(parent is ISectionContainer))
        parent = parent.Parent;
      return (ISectionContainer)parent;
    }

    public static IView GetIView(this Control control)
    {
      var parent = control.Parent;
      while (parent != null && !(parent is IView))
        parent = parent.Parent;
      return (IView)parent;
    }

    /// <summary>
    /// Only the nearest IReadOnly parent decides; a read-only state further up is not consulted.
    /// </summary>
    public static bool ParentIsReadonly(this Control control)
    {
      var parent = control.Parent;
      while (parent != null && !(parent is IReadOnly))
        parent = parent.Parent;
      return parent != null && ((IReadOnly)parent).ReadOnly;
    }

    public static void ForceUpper(this TextBox c)
    {//ES_UPPERCASE 8
      Win32Api.UpdateWindowStyle(c.Handle, 0x2010, 0x0008);
    }

    public static void ForceUpper(this ComboBox c)
    {
      Win32Api.UpdateWindowStyle(c.Handle, 0x6000, 0x2000);
    }

    public static void NumbersOnly(this TextBox c)
    {
      Win32Api.UpdateWindowStyle(c.Handle, 0x0018, 0x2000);
    }

    public static void NumbersOnly(this ComboBox c)
    {
      // The digits-only style belongs to the combo box's edit child (GW_CHILD = 5). Mono's user32
      // has no GetWindow; there the combo box is left as it is.
      var edit = _IsMono ? IntPtr.Zero : Win32Api.GetWindow(c.Handle, 5);
      if (edit != IntPtr.Zero)
        Win32Api.UpdateWindowStyle(edit, 0x0018, 0x2000);
    }

    public static void MakeMultiLine(this ButtonBase b)
    {
      Win32Api.UpdateWindowStyle(b.Handle, 0, 0x2000);
    }

    public static void RemoveStyles(this TextBox c)
    {
      Win32Api.RemoveWindowStyle(c.Handle, 0x2018);
    }

    public static SYDAFEN.Common.UI.Forms.BaseForm GetParentForm(this Control control)
    {
      var parent = control.Parent;
      while (parent != null && !(parent is SYDAFEN.Common.UI.Forms.BaseForm))
        parent = parent.Parent;
      return (SYDAFEN.Common.UI.Forms.BaseForm)parent;
    }

    /// <summary>
    /// The key code's value, as .NET's KeyValue gives it: Mono's KeyValue holds the modifiers too.
    /// </summary>
    public static int KeyCodeValue(this KeyEventArgs e)
    {
      return _IsMono ? (int)e.KeyCode : e.KeyValue;
    }

    public static bool HandleDefaultValueKey(this Control control, SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata metadata)
    {
      // For a text box or combo box, the default fills it only for the listed numeric types or
      // when its text is blank; other controls always take the default.
      var processed = false;
      if (metadata != null && metadata.HasDefaultValue)
      {
        processed = !((control is TextBox) || (control is ComboBox));
        if (!processed)
        {
          processed = metadata.NumericType == Numeric.Integral || metadata.NumericType == Numeric.PosIntegral || metadata.NumericType == Numeric.GreaterThanZeroIntegral ||
                      control.Text.IsNullOrWhiteSpace();
        }
      }

      if (processed)
      {
        // Reached only when metadata is not null, since processed stays false otherwise. A combo box whose items
        // carry values (shown by description) takes the default as its value, since its text is the description.
        var cb = control as ComboBox;
        if (cb != null && !string.IsNullOrEmpty(cb.ValueMember))
          cb.SelectedValue = metadata.DefaultValue;
        else
          control.Text = metadata.DefaultValue.ToString();
        var tb = control as TextBox;
        if (tb != null)
          tb.SelectAll();
      }

      return processed;
    }

    /// <summary>
    /// A '.' key asks for the default; for numeric types other than the three listed it applies
    /// only while the value is null.
    /// </summary>
    public static bool KeyCharHasDefaultValue(this char c, ControlMetadata metadata, object value)
    {
      if (c == '.' && metadata.HasDefaultValue)
      {
        if (metadata.NumericType != null)
        {
          if (metadata.NumericType != Numeric.Integral && metadata.NumericType != Numeric.PosIntegral && metadata.NumericType != Numeric.GreaterThanZeroIntegral)
            return value == null;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Unlike the other parent walks, this one starts at the control itself, so a control of type T
    /// returns itself.
    /// </summary>
    public static T GetParentOfType<T>(this Control ctrl) where T : class
    {
      var parent = ctrl;
      while (parent != null && !(parent is T))
        parent = parent.Parent;
      return parent as T;
    }

    public static T GetChildControlOfType<T>(this Control containerControl) where T : Control
    {
      T result = null;

      if (containerControl is T) // This Control is the The Type
      {
        result = containerControl as T;
      }
      else // Check the Controls Collection
      {
        var children = containerControl.Controls.Cast<Control>().ToList();
        // The first direct child of the type is taken; otherwise the search goes depth first, in
        // order.
        result = children.OfType<T>().FirstOrDefault(); // Find the Type in the Controls Collection
        if (result == null)
        {
          children.ForEach(ctrl =>
          {
            if (result == null)
              result = ctrl.GetChildControlOfType<T>(); // recursive search into child controls collections
          });
        }
      }
      return result;
    }

    /// <summary>
    /// Moves focus to the nearest lower tab index among enabled, visible, non-label edit controls;
    /// read-only text boxes count only under a read-only parent.
    /// </summary>
    public static void RetreatToPriorControl(this Control currentControl)
    {
      if (currentControl.Focused)
      {
        var parent = currentControl.Parent;
        while (parent != null && !(parent is IEditControlContainer))
          parent = parent.Parent;

        // Throws a null reference when no IEditControlContainer encloses the control.
        var control = (IEditControlContainer)parent;

        var retreatControl =
                control.EditControls
                    .Where(ctrl =>
                    {
                      var candidate = ctrl.TabIndex < currentControl.TabIndex &&
                        !(ctrl is Label) &&
                        ctrl.Enabled &&
                        ctrl.Visible;
                      if (candidate)
                      {
                        var textBox = ctrl as TextBox;
                        if (textBox != null)
                          candidate = !textBox.ReadOnly || textBox.ParentIsReadonly();
                      }
                      return candidate;
                    })
                    .OrderByDescending(ctrl => ctrl.TabIndex)
                    .FirstOrDefault();

        // With no earlier candidate, wraps round to the highest tab index, whatever its state;
        // First throws when EditControls is empty.
        if (retreatControl == null)
          retreatControl = control.EditControls.OrderByDescending(ctrl => ctrl.TabIndex).First();

        retreatControl.Focus();
      }
    }
  }
}
