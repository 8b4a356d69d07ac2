using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using Keys = System.Windows.Forms.Keys;

namespace SYDAFEN.Common.UI.Key
{
  /// <summary>
  /// Summary description for KeyExtensions.
  /// </summary>
  public static class KeyExtensions
  {
    /// <summary>
    /// Shared by the key-press and key-up handlers so that whichever runs next clears a warning
    /// tooltip the other one raised.
    /// </summary>
    private static bool _sentMessage;

    /// <summary>
    /// Allows only decimal keys to be entered and performs all default actions.
    /// </summary>
    /// <remarks><para><img src="ExtensionMethods/HandleFloatKey.jpg"/></para></remarks>
    /// <param name="e">The <see cref="T:System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
    public static void HandleFloatKey(this KeyPressEventArgs e)
    {
      if (!IsFloatKey(e.KeyChar))
      {
        // Marking the key press as handled stops the character from reaching the control; control
        // keys always pass through.
        e.Handled = true;
      }
    }

    /// <summary>
    /// Allows only positive non-zero integer values to be entered.
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
    public static void HandleGreaterThanZeroKey(this KeyPressEventArgs e)
    {
      if (!IsGreaterThanZeroKey(e.KeyChar))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Allows only integer keys to be entered and performs all default actions.
    /// </summary>
    /// <remarks><para><img src="ExtensionMethods/HandleIntegralKey.jpg"/></para></remarks>
    /// <param name="e">The <see cref="T:System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
    public static void HandleIntegralKey(this KeyPressEventArgs e)
    {
      if (!IsIntegralKey(e.KeyChar))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Allows only positive decimal keys to be entered and performs all default actions.
    /// </summary>
    /// <remarks><para><img src="ExtensionMethods/HandlePosFloatKey.jpg"/></para></remarks>
    /// <param name="e">The <see cref="T:System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
    public static void HandlePosFloatKey(this KeyPressEventArgs e)
    {
      if (!IsPosFloatKey(e.KeyChar))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Allows only positive integer keys to be entered and performs all default actions.
    /// </summary>
    /// <remarks><para><img src="ExtensionMethods/HandlePosIntegralKey.jpg"/></para></remarks>
    /// <param name="e">The <see cref="T:System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
    public static void HandlePosIntegralKey(this KeyPressEventArgs e)
    {
      if (!IsPosIntegralKey(e.KeyChar))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Determines whether the bitwise key cobination contains the specified key.
    /// </summary>
    /// <param name="keys">The bitwise key combination.</param>
    /// <param name="key">The key.</param>
    public static bool HasKey(this Keys keys, Keys key)
    {
      // True when any bit of key is set in keys, so a key value that shares bits with another can
      // also match.
      return (keys & key) != 0;
    }

    /// <summary>
    /// Determines whether the specified key represents A-Z.
    /// </summary>
    /// <param name="kys">The key.</param>
    public static bool IsAlphaChar(this Keys kys)
    {
      // Only the key code is compared, so modifier keys held with a letter are ignored.
      return (kys & Keys.KeyCode) >= Keys.A && (kys & Keys.KeyCode) <= Keys.Z;
    }

    /// <summary>
    /// Determines whether the specified key is a control command.
    /// </summary>
    /// <param name="kys">The key.</param>
    public static bool IsControl(this Keys kys)
    {
      Keys code = kys & Keys.KeyCode;
      return code == Keys.Back || code == Keys.Delete || code == Keys.Return || code == Keys.Tab || code == Keys.Left || code == Keys.Right;
    }

    /// <summary>
    /// Determines whether the specified key is either a delete or backspace within a textbox/combobox.
    /// </summary>
    /// <param name="kys">The key.</param>
    public static bool IsDeleteOrBackspace(this Keys kys)
    {
      Keys code = kys & Keys.KeyCode;
      return code == Keys.Back || code == Keys.Delete;
    }

    /// <summary>
    /// Determines whether the specified key represents 0-9.
    /// </summary>
    /// <param name="kys">The key.</param>
    public static bool IsDigit(this Keys kys)
    {
      // Accepts both the main keyboard digits and the numeric keypad digits.
      Keys code = kys & Keys.KeyCode;
      return (code >= Keys.D0 && code <= Keys.D9) || (code >= Keys.NumPad0 && code <= Keys.NumPad9);
    }

    /// <summary>
    /// Determines whether the specified key is equal to the keyboard key.
    /// </summary>
    /// <param name="keyboard">The keyboard.</param>
    /// <param name="key">The key.</param>
    public static bool IsEqualTo(this Keyboard keyboard, Keys key)
    {
      return key.IsEqualTo(keyboard);
    }

    /// <summary>
    /// Determines whether the specified key is equal to the keyboard key.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <param name="keyboard">The keyboard.</param>
    public static bool IsEqualTo(this Keys key, Keyboard keyboard)
    {
      // Compares the raw numeric values, so Keyboard members only match Keys members that have the
      // same integer value.
      return (int)key == (int)keyboard;
    }

    /// <summary>
    /// Determines whether the specified key represents a decimal value.
    /// </summary>
    /// <param name="c">The character.</param>
    /// <returns>
    /// 	<c>true</c> if the specified character is decimal; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsFloatKey(this char c)
    {
      return c.IsControl() || c.IsFloatingPoint();
    }

    /// <summary>
    /// Determines whether the specified <see cref="KeyPressEventArgs"/> is floating point.
    /// </summary>
    /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="KeyPressEventArgs"/> is floating point; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsFloatKey(this KeyPressEventArgs e)
    {
      return e.KeyChar.IsFloatKey();
    }

    /// <summary>
    /// Determines whether the specified key represents a positive whole number greater than zero.
    /// </summary>
    /// <param name="c">The character.</param>
    /// <returns>
    /// 	<c>true</c> if the specified character is greater than zero; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsGreaterThanZeroKey(this char c)
    {
      return c.IsControl() || c.IsGreaterThanZeroIntegral();
    }

    /// <summary>
    /// Determines whether the specified key is integral.
    /// </summary>
    /// <param name="c">The character.</param>
    /// <returns>
    /// 	<c>true</c> if the specified character is integral; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsIntegralKey(this char c)
    {
      return c.IsControl() || c.IsIntegral();
    }

    /// <summary>
    /// Determines whether the specified <see cref="KeyPressEventArgs"/> is integral.
    /// </summary>
    /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="KeyPressEventArgs"/> is integral; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsIntegralKey(this KeyPressEventArgs e)
    {
      return e.KeyChar.IsIntegralKey();
    }

    /// <summary>
    /// Determines whether the specified key is a key.
    /// </summary>
    /// <param name="keys">The keys.</param>
    /// <param name="key">The key to compare.</param>
    public static bool IsKey(this Keys keys, Keys key)
    {
      return keys == key;
    }

    /// <summary>
    /// Determines whether the specified key is negative.
    /// </summary>
    public static bool IsNegativeSign(this Keys key)
    {
      return (key == Keys.OemMinus || key == Keys.Subtract);
    }

    /// <summary>
    /// Covers both the main keyboard period and the numeric keypad decimal key.
    /// </summary>
    public static bool IsPeriod(this Keys key)
    {
      return (key == Keys.OemPeriod || key == Keys.Decimal);
    }
    /// <summary>
    /// Determines whether the specified key is a positive decimal.
    /// </summary>
    /// <param name="c">The character.</param>
    /// <returns>
    /// 	<c>true</c> if the specified character is a positive decimal; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsPosFloatKey(this char c)
    {
      return c.IsControl() || c.IsPosFloatingPoint();
    }

    /// <summary>
    /// Determines whether the specified <see cref="KeyPressEventArgs"/> is positive floating point.
    /// </summary>
    /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="KeyPressEventArgs"/> is positive floating point; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsPosFloatKey(this KeyPressEventArgs e)
    {
      return e.KeyChar.IsPosFloatKey();
    }

    /// <summary>
    /// Determines whether the specified key is a positive integer.
    /// </summary>
    /// <param name="c">The character.</param>
    /// <returns>
    /// 	<c>true</c> if the specified character is a positive integer; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsPosIntegralKey(this char c)
    {
      return c.IsControl() || c.IsPosIntegral();
    }

    /// <summary>
    /// Determines whether the specified <see cref="KeyPressEventArgs"/> is positive integral.
    /// </summary>
    /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="KeyPressEventArgs"/> is positive integral; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsPosIntegralKey(this KeyPressEventArgs e)
    {
      return e.KeyChar.IsPosIntegralKey();
    }

    /// <summary>
    /// Determines whether the specified key is a floating point edit key.
    /// </summary>
    public static bool IsValidFloatingPointEditKey(this Keys key)
    {
      // Backspace and Delete are the only edit keys the float key-up check exempts from its length
      // and decimal rules.
      return (key == Keys.Back || key == Keys.Delete);
    }

    /// <summary>
    /// Called when a metadata control's key is pressed.  It performs several validations to force
    /// decent data entry.  It only takes into account the type of data that is allowed.  It is up
    /// to the parent to take into account the domain of the data entered.
    /// </summary>
    /// <param name="e">Instance object.</param>
    /// <param name="metadata">Associated metadata.</param>
    public static void OnMetadataControlKeyPress(this KeyPressEventArgs e, ControlMetadata metadata)
    {
      var c = e.KeyChar;

      // Control characters such as backspace skip every check, so editing is never blocked.
      if (!c.IsControl())
      {

        // A numeric type wins over the character type, except for coded fields, which are always
        // checked by their character rules.
        if (metadata.NumericType != null && metadata.CharType != CharType.CodedFloat)
        {
          switch (metadata.NumericType.Value)
          {
            case Numeric.Decimal:
              e.Handled = (!c.IsDecimal());
              break;

            case Numeric.Integral:
              e.Handled = (!c.IsIntegral());
              break;

            case Numeric.FloatingPoint:
              e.Handled = (!c.IsFloatingPoint());
              break;

            case Numeric.PosFloatingPoint:
              e.Handled = (!c.IsPosFloatingPoint());
              break;

            case Numeric.PosIntegral:
              e.Handled = (!c.IsPosIntegral());
              break;

            case Numeric.GreaterThanZeroIntegral:
              e.Handled = (!c.IsGreaterThanZeroIntegral());
              break;
          }
        }
        else if (metadata.CharType != null)
        {
          CharType charType = metadata.CharType.Value;

          if ((charType & CharType.Upper) != 0)
          {
            // Only the local copy is upper-cased for the checks below; the character actually
            // typed stays the same.
            c = c.ToString().ToUpper().First();
          }

          #region Validations

          // Each check runs only while the key is still accepted, so the first failing rule
          // decides the result.
          if (!e.Handled && (charType & CharType.AlphaNumeric) != 0)
          {
            e.Handled = (!char.IsLetter(c) && !char.IsNumber(c));
          }

          // The coded rule applies only when Coded is the sole flag, because the equality check
          // already excludes any combination.
          if (!e.Handled && charType == CharType.CodedFloat && (charType & CharType.CodedFloat) != 0)
          {
            e.Handled = !c.IsCodedFloat();
          }
          else if (!e.Handled && (charType & CharType.Integral) != 0)
          {
            e.Handled = !c.IsIntegral();
          }
          else if (!e.Handled && charType == CharType.DashAlphaNumeric && (charType & CharType.DashAlphaNumeric) != 0)
          {
            e.Handled = (!c.IsDashAlphaNumeric());
          }
          else
          {
            // Each remaining flag is checked in turn, and the character must pass every one of
            // them, so combining two character-class flags rejects everything.
            if (!e.Handled && (charType & CharType.Letter) != 0)
            {
              e.Handled = (!char.IsLetter(c));
            }

            if (!e.Handled && (charType & CharType.Number) != 0)
            {
              e.Handled = (!char.IsNumber(c));
            }

            if (!e.Handled && (charType & CharType.Lower) != 0)
            {
              e.Handled = (!char.IsLower(c));
            }

            if (!e.Handled && (charType & CharType.Dash) != 0)
            {
              e.Handled = (!c.IsDash());
            }

            if (!e.Handled && (charType & CharType.Period) != 0)
            {
              e.Handled = (!c.IsPeriod());
            }

            if (!e.Handled && (charType & CharType.ForwardSlash) != 0)
            {
              e.Handled = (!c.IsForwardSlash());
            }

            if (!e.Handled && (charType & CharType.BackSlash) != 0)
            {
              e.Handled = (!c.IsBackSlash());
            }

            if (!e.Handled && (charType & CharType.Comma) != 0)
            {
              e.Handled = (!c.IsComma());
            }

            if (!e.Handled && (charType & CharType.QuestionMark) != 0)
            {
              e.Handled = (!c.IsQuestionMark());
            }

            if (!e.Handled && (charType & CharType.Float) != 0)
            {
              e.Handled = (!c.IsPeriod() && !char.IsNumber(c));
            }
          }

          #endregion
        }
      }

      // Clears the previous warning before deciding on this key, so a valid key removes an old
      // message.
      if (_sentMessage)
      {
        Injector.Resolve<IToolTipChange>().Set(string.Empty);
        _sentMessage = false;
      }

      if (e.Handled)
      {
        // The message is sent after the handled state is final and is remembered so the next key
        // event can clear it.
        Injector.Resolve<IToolTipChange>().Set("Invalid character entered", ErrorType.Warning);
        _sentMessage = true;
      }
    }

    /// <summary>
    /// Called when a metadata control's key is up.  If the key pressed is not handled (i.e. it's
    /// valid), it performs other validations that can only be determined once a character is printed’.
    /// </summary>
    /// <param name="e">The event data.</param>
    /// <param name="control">The control that the event occurred with.</param>
    /// <param name="metadata">The associated metadata.</param>
    public static void OnMetadataControlKeyUp(this KeyEventArgs e, Control control, ControlMetadata metadata)
    {
      // A null control is tolerated only until a rejected key needs its text trimmed, but metadata
      // is always dereferenced.
      if (e != null)
      {
        string message                    = null;
        bool invalid                      = false;
        const bool handledDefault         = true;
        // The period and minus flags are computed from KeyData, so a modifier such as Shift makes
        // them false.
        bool pressedPeriod                = e.KeyData.IsPeriod();
        bool decimalInserted              = false;
        bool pressedNegativeSign          = e.KeyData.IsNegativeSign();
        bool pressedValidFloatingPointKey = e.KeyData.IsValidFloatingPointEditKey();
        string existingControlInput = control != null ? control.Text : null;
        bool wasHandled = false;
        bool hasExistingControlInput = existingControlInput != null && existingControlInput.Any();

        if (metadata.NumericType != null)
        {
          if (metadata.NumericType.Value == SYDAFEN.Common.Utility.Numerics.Numeric.FloatingPoint || metadata.NumericType.Value == SYDAFEN.Common.Utility.Numerics.Numeric.PosFloatingPoint)
          {
            #region Initial Decimal Validation
            // ## This item will handle:
            // - Tests whether the last key pressed was a valid '-' sign.
            // - Test whether or not the maximum valid length has been exceeded.
            // - Test whether more digits can be inserted
            // - Test whether a '.' has been added;

            if (!e.Handled | pressedPeriod | pressedNegativeSign && !pressedValidFloatingPointKey && !string.IsNullOrEmpty(metadata.Format))
            {
              // An empty control skips all length and decimal checks, so the first character is
              // never rejected here.
              if (metadata.MaxLen != null && !string.IsNullOrEmpty(existingControlInput))
              {
                if (pressedNegativeSign)
                {
                  // A minus sign is rejected unless the text already starts with '-', which is the
                  // case when the sign was just typed as the first character.
                  wasHandled = hasExistingControlInput &&
                               !(existingControlInput.First() == '-');
                  if (wasHandled)
                  {
                    invalid = e.Handled = handledDefault;
                    message = "You can only enter a negative sign at the beginning of the number";
                  }
                }
                else
                {
                  // The last character of Format is taken as the number of allowed decimals; for
                  // example "N2" gives 2, and a final non-digit makes int.Parse throw.
                  int numDecimals = int.Parse(metadata.Format.Last().ToString(CultureInfo.InvariantCulture));
                  if (existingControlInput.Contains("."))
                  {
                    // A lone "." is turned into "0." with the caret placed after it, and that key
                    // is treated as an edit key so no warning is shown.
                    if (existingControlInput.Length == 1 && numDecimals > 0)
                    {
                      control.Text = "0.";
                      pressedValidFloatingPointKey = true;
                      if (control is TextBox)
                      {
                        (control as TextBox).SelectionStart = 2;
                        (control as TextBox).SelectionLength = 0;
                      }
                      e.Handled = true;
                    }
                    else
                    {
                      decimalInserted = existingControlInput.Count(c => (c == '.')) > 1;
                      // Counts the characters after the first period; with 2 decimals allowed,
                      // "1.234" gives 3 and is rejected.
                      int actualDecimals = existingControlInput.SkipWhile(c => c != '.').Skip(1).Count(c => c != '.');
                      wasHandled = e.Handled = (decimalInserted || numDecimals < actualDecimals);

                      if (e.Handled)
                      {
                        message = decimalInserted ? "You have already entered a decimal" : "You have entered the maximum number of decimal places";
                      }
                    }
                  }
                  else if (!pressedPeriod && numDecimals > 0)
                  {
                    // Reserves room for the period and the decimals; for example, MaxLen 8 with 2
                    // decimals allows at most 5 integer digits before a period is needed.
                    wasHandled = e.Handled = (existingControlInput.Length >
                                     metadata.MaxLen - numDecimals - 1);

                    if (e.Handled)
                    {
                      message = "You must enter a decimal next before entering more numbers.";
                    }
                  }
                }
              }
            }

            #endregion
          }
        }

        if (wasHandled && e.Handled)
        {
          if (hasExistingControlInput)
          {
            // The key-up event comes after the character is already in the text, so the rejected
            // character, just before the caret, is removed.
            int caret = control is TextBox ? (control as TextBox).SelectionStart : control is ComboBox ? (control as ComboBox).SelectionStart : existingControlInput.Length;
            control.Text = existingControlInput.Remove(caret > 0 && caret <= existingControlInput.Length ? caret - 1 : existingControlInput.Length - 1, 1);
          }
          // Keeps the caret at the end after the text is replaced, so the user goes on typing
          // where they were.
          if (control as TextBox != null)
          {
            (control as TextBox).SelectionStart = control.Text.Length;
            (control as TextBox).SelectionLength = 0;
          }
          else if (control as ComboBox != null)
          {
            (control as ComboBox).SelectionStart = control.Text.Length;
            (control as ComboBox).SelectionLength = 0;
          }
        }
        // Only reject the characters T and H if the field is code type and it's the first character typed.
        else if (!e.Handled)
        {
          if (metadata.CharType != null)
          {
            if (metadata.CharType.Value == CharType.CodedFloat && !string.IsNullOrEmpty(existingControlInput))
            {
              // Only the last character is checked, so characters pasted or typed earlier are not
              // validated again here.
              char existingInputChar = existingControlInput.Last().ToString().ToUpper().First();
              // H or T is only rejected as the first character, because a number must come before
              // it.
              bool invalidKeyPosition = existingControlInput.Length == 1 &&
                                        (existingInputChar == 'H' || existingInputChar == 'T' ||
                                         existingInputChar == 'h' || existingInputChar == 't');

              e.Handled = !existingInputChar.IsCodedFloat() | invalidKeyPosition;
              if (invalidKeyPosition)
              {
                message = string.Format("You must enter a number before entering {0}", existingInputChar);
                // The rejected character is already the text's only one, so the text is emptied.
                control.Text = string.Empty;
              }
            }
          }

        }

        if (_sentMessage)
        {
          Injector.Resolve<IToolTipChange>().Set(string.Empty);
          _sentMessage = false;
        }

        if (e.Handled)
        {
          // Ctrl+A (key value 65) never raises a warning, even when it was marked as handled.
          if (!(e.Control && e.KeyValue == 65))
          {
            // Suppresses the tooltip for edit keys and for accepted period or minus keys, but
            // always shows it when the minus sign was rejected.
            if (!pressedValidFloatingPointKey && (!pressedPeriod | decimalInserted || !pressedNegativeSign) | invalid)
            {
              Injector.Resolve<IToolTipChange>().Set(message ?? "Invalid character entered", ErrorType.Warning);
              _sentMessage = true;
            }
          }
        }
      }
    }
  }
}
