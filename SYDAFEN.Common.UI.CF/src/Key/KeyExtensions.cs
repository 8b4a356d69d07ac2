using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Key
{
	/// <summary>
	///   Contains extension methods relating to <see cref = "Keys" />
	/// </summary>
	public static class KeyExtensions
	{
		#region Fields

		//   Determines whether RSDP has already sent out a message
		private static bool _sentMessage;

		#endregion Fields

		#region Methods

		/// <summary>
		///   Handles Floating Key
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		public static void HandleFloatKey(this KeyPressEventArgs e)
		{
			// Setting Handled stops the character from reaching the control. An accepted key
			// leaves Handled as it was, so an earlier handler's rejection still holds.
			if (!e.IsFloatKey())
			{
				e.Handled = true;
			}
		}

		/// <summary>
		///   Handles Greater That Zero Key
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		public static void HandleGreaterThanZeroKey(this KeyPressEventArgs e)
		{
			if (!e.KeyChar.IsGreaterThanZeroKey())
			{
				e.Handled = true;
			}
		}

		/// <summary>
		///   Handles Integral Key
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		public static void HandleIntegralKey(this KeyPressEventArgs e)
		{
			if (!e.IsIntegralKey())
			{
				e.Handled = true;
			}
		}

		/// <summary>
		///   Handles Positive Float Key
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		public static void HandlePosFloatKey(this KeyPressEventArgs e)
		{
			if (!e.IsPosFloatKey())
			{
				e.Handled = true;
			}
		}

		/// <summary>
		///   Handles Positive Integral Key
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		public static void HandlePosIntegralKey(this KeyPressEventArgs e)
		{
			if (!e.IsPosIntegralKey())
			{
				e.Handled = true;
			}
		}

		/// <summary>
		///   Determines whether <see cref = "Keys" /> has the specified Key.
		/// </summary>
		/// <param name = "keys">Keys</param>
		/// <param name = "key">Key</param>
		/// <returns>
		///   <c>true</c> if <paramref name = "keys" /> has the specified key; otherwise, <c>false</c>
		/// </returns>
		public static bool HasKey(this Keys keys, Keys key)
		{
			// True when any bit of key is set in keys, not only when all are, so a mask such as
			// Control | Shift matches on either modifier.
			return ((keys & key) != 0);
		}

		/// <returns>
		///   <c>true</c> if the specified <see cref = "Keys" /> is a letter;
		///   otherwise, <c>false</c>.
		/// </returns>
		public static bool IsAlphaChar(this Keys kys)
		{
			return (kys & Keys.KeyCode) >= Keys.A && (kys & Keys.KeyCode) <= Keys.Z;
		}

		/// <returns>
		///   <c>true</c> if the specified <see cref = "Keys" /> is a control;
		///   otherwise, <c>false</c>.
		/// </returns>
		public static bool IsControl(this Keys kys)
		{
			Keys code = kys & Keys.KeyCode;
			return code == Keys.Back || code == Keys.Delete || code == Keys.Enter || code == Keys.Tab || code == Keys.Left || code == Keys.Right;
		}

		/// <returns>
		///   <c>true</c> if the specified <see cref = "Keys" /> is either a
		///   backspace, delete, or a back space;
		///   otherwise, <c>false</c>.
		/// </returns>
		public static bool IsDeleteOrBackspace(this Keys kys)
		{
			Keys code = kys & Keys.KeyCode;
			return code == Keys.Back || code == Keys.Delete;
		}

		/// <returns>
		///   <c>true</c> if the specified <see cref = "Keys" /> is a number;
		///   otherwise, <c>false</c>.
		/// </returns>
		public static bool IsDigit(this Keys kys)
		{
			Keys code = kys & Keys.KeyCode;
			return (code >= Keys.D0 && code <= Keys.D9) || (code >= Keys.NumPad0 && code <= Keys.NumPad9);
		}

		/// <summary>
		///   Evaluates whether the two are equal.  A rather pointless method...
		/// </summary>
		/// <param name = "keyboard">Keyboard.</param>
		/// <param name = "key">Key.</param>
		/// <returns><c>true</c> if are equal; otherwise, false.</returns>
		public static bool IsEqualTo(this Keyboard keyboard, Keys key)
		{
			return key.IsEqualTo(keyboard);
		}

		/// <summary>
		///   Evaluates whether the two are equal.
		/// </summary>
		/// <param name = "key">The key.</param>
		/// <param name = "keyboard">The keyboard.</param>
		/// <returns><c>true</c> if are equal; otherwise, false.</returns>
		public static bool IsEqualTo(this Keys key, Keyboard keyboard)
		{
			bool returnValue;
			// Compares the raw numbers of two different enums, so this only works while Keyboard
			// members use the same codes as Keys.
			returnValue = ((int)key == (int)keyboard);
			return returnValue;
		}

		/// <summary>
		///   Determines whether the specified character is a control or a floating point up to the .
		/// </summary>
		/// <param name = "c">Character.</param>
		/// <returns>
		///   <c>true</c> if the specified character is a control or a floating point up to the . character; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsFloatKey(this char c)
		{
			// Control characters such as backspace always pass, so the user can still edit a field
			// that rejects everything else.
			return c.IsControl() || c.IsFloatingPoint();
		}

		/// <summary>
		///   Determines whether the specified <see cref = "KeyPressEventArgs" /> contains floating point up to the . character.
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		/// <returns></returns>
		public static bool IsFloatKey(this KeyPressEventArgs e)
		{
			return e.KeyChar.IsFloatKey();
		}

		/// <summary>
		///   Determines whether the specified character is a control or is greater than zero integral.
		/// </summary>
		/// <param name = "c">Character.</param>
		/// <returns>
		///   <c>true</c> if the specified character is a control or is greater than zero integral; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsGreaterThanZeroKey(this char c)
		{
			return c.IsControl() || c.IsGreaterThanZeroIntegral();
		}

		/// <summary>
		///   Determines whether the specified character is integral or a control.
		/// </summary>
		/// <param name = "c">Character</param>
		/// <returns>
		///   <c>true</c> if the specified character is control or an integral; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsIntegralKey(this char c)
		{
			return c.IsControl() || c.IsIntegral();
		}

		/// <summary>
		///   Determines whether the specified <see cref = "KeyPressEventArgs" /> is integral key.
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		/// <returns>
		///   <c>true</c> if the specified KeyPressEventArgs is integral; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsIntegralKey(this KeyPressEventArgs e)
		{
			return e.KeyChar.IsIntegralKey();
		}

		/// <summary>
		///   Determines whether <see cref = "Keys" /> is a specified Key.
		/// </summary>
		/// <param name = "kys">Keys</param>
		/// <param name = "key">Key</param>
		/// <returns>
		///   <c>true</c> if kys has has the specified key; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsKey(this Keys keys, Keys key)
		{
			// Exact equality, so a value carrying modifier bits gives false; use HasKey to test
			// within a mask.
			return keys == key;
		}

		/// <summary>
		///   Determines whether the specified <see cref = "Keys" /> is a negative sign.
		/// </summary>
		/// <param name = "key">Keys</param>
		/// <returns>
		///   <c>true</c> if the specified key is a negative sign; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsNegativeSign(this Keys key)
		{
			bool returnValue;
			// Only the keypad minus key, Keys.Subtract, matches; the main keyboard minus has a
			// different Keys value.
			returnValue = key == Keys.Subtract;
			return returnValue;
		}

		/// <summary>
		///   Determines whether the specified <see cref = "Keys" /> is a period.
		/// </summary>
		/// <param name = "key">Keys</param>
		/// <returns>
		///   <c>true</c> if the specified key is a period; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsPeriod(this Keys key)
		{
			bool returnValue;
			// Only the keypad decimal key, Keys.Decimal, matches; the main keyboard period has a
			// different Keys value.
			returnValue = key == Keys.Decimal;
			return returnValue;
		}

		/// <summary>
		///   Determines whether the specified character is a control or of positive floating point up to the . character.
		/// </summary>
		/// <param name = "c">Character.</param>
		/// <returns>
		///   <c>true</c> if the specified character is a control or of positive floating point up to the . character; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsPosFloatKey(this char c)
		{
			return c.IsControl() || c.IsPosFloatingPoint();
		}

		/// <summary>
		///   Determines whether the specified <see cref = "KeyPressEventArgs" /> contains positive floating point.
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		/// <returns></returns>
		public static bool IsPosFloatKey(this KeyPressEventArgs e)
		{
			return e.KeyChar.IsPosFloatKey();
		}

		/// <summary>
		///   Determines whether the specified character is a control or is zero or a positive integral.
		/// </summary>
		/// <param name = "c">Character.</param>
		/// <returns>
		///   <c>true</c> if the specified character is a control or is zero or a positive integral; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsPosIntegralKey(this char c)
		{
			return c.IsControl() || c.IsPosIntegral();
		}

		/// <summary>
		///   Determines whether the specified <see cref = "KeyPressEventArgs" /> is a positive integral.
		/// </summary>
		/// <param name = "e">KeyPressEventArgs</param>
		/// <returns>
		///   <c>true</c> if the specified KeyPressEventArgs is positive integral; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsPosIntegralKey(this KeyPressEventArgs e)
		{
			return e.KeyChar.IsPosIntegralKey();
		}

		/// <summary>
		///   Determines whether the specified <see cref = "Keys" /> is a valid floating point editing key, that is either Back or Delete.
		/// </summary>
		/// <param name = "key">Keys</param>
		/// <returns><c>true</c> if a valid editing key; otherwise, <c>false</c>.</returns>
		public static bool IsValidFloatingPointEditKey(this Keys key)
		{
			return key == Keys.Back || key == Keys.Delete;
		}

		/// <summary>
		///   Called when a KeyPress event is fired against a control whose data is Metadata driven.
		/// </summary>
		/// <param name = "e">Keyboard</param>
		/// <param name = "metadata">ControlMetadata</param>
		public static void OnMetadataControlKeyPress(this KeyPressEventArgs e, ControlMetadata metadata)
		{
			// A local copy, so UpCaseFirst can test the upper-case form without changing
			// e.KeyChar, which is still inserted as typed.
			char c = e.KeyChar;
			// Control characters skip all filtering but still reach the tooltip reset at the end.
			if (!c.IsControl())
			{
				// A numeric type takes precedence over the character type, except that
				// CodedFloatChar always goes to the character rules.
				if (metadata.NumericType != null && metadata.CharType != CharType.CodedFloatChar)
				{
					// A Numeric value not listed here leaves Handled as it came in.
					switch (metadata.NumericType.Value)
					{
						case Numeric.Decimal:
							e.Handled = !c.IsDecimal();
							break;

						case Numeric.Integral:
							e.Handled = !c.IsIntegral();
							break;

						case Numeric.Float:
							e.Handled = !c.IsFloatingPoint();
							break;

						case Numeric.FloatPositive:
							e.Handled = !c.IsPosFloatingPoint();
							break;

						case Numeric.IntegralPositive:
							e.Handled = !c.IsPosIntegral();
							break;

						case Numeric.IntegralGreaterThanZero:
							e.Handled = !c.IsGreaterThanZeroIntegral();
							break;
					}
				}
				else if (metadata.CharType != null)
				{
					CharType charType = metadata.CharType.Value;
					if ((charType & CharType.UpCaseFirst) != 0)
					{
						// Only the copy used for the checks below is upper-cased.
						c = c.ToString().ToUpper().First();
					}
					if (!e.Handled)
					{
						if ((charType & CharType.AlphaNumeric) != 0)
						{
							e.Handled = !char.IsLetter(c) && (!char.IsNumber(c));
						}
					}
					if (!e.Handled)
					{
						// The equality test means this rule applies only when CodedFloatChar is
						// the only flag set.
						if (charType == CharType.CodedFloatChar && (charType & CharType.CodedFloatChar) != 0)
						{
							e.Handled = !c.IsCodedFloat();
						}
						else if ((charType & CharType.Integral) != 0)
						{
							// An Integral flag overrides every other flag set with it, because the
							// branches below are then skipped.
							e.Handled = !c.IsIntegral();
						}
						else if (charType == CharType.DashAlphaNumeric && (charType & CharType.DashAlphaNumeric) != 0)
						{
							e.Handled = !c.IsDashAlphaNumeric();
						}
						else
						{
							// Each later check runs only while the character is still accepted, so
							// with several flags the character must pass every one. For example,
							// Alpha | Numeric lets a letter past Alpha, then rejects it at
							// Numeric.
							if (!e.Handled && (charType & CharType.Alpha) != 0)
							{
								e.Handled = !char.IsLetter(c);
							}
							if (!e.Handled && (charType & CharType.Numeric) != 0)
							{
								e.Handled = !char.IsNumber(c);
							}
							if (!e.Handled && (charType & CharType.LowerCase) != 0)
							{
								e.Handled = !char.IsLower(c);
							}
							if (!e.Handled && (charType & CharType.Dash) != 0)
							{
								e.Handled = !c.IsDash();
							}
							if (!e.Handled && (charType & CharType.Period) != 0)
							{
								e.Handled = !c.IsPeriod();
							}
							if (!e.Handled && (charType & CharType.ForwardSlash) != 0)
							{
								e.Handled = !c.IsForwardSlash();
							}
							if (!e.Handled && (charType & CharType.BackSlash) != 0)
							{
								e.Handled = !c.IsBackSlash();
							}
							if (!e.Handled && (charType & CharType.Comma) != 0)
							{
								e.Handled = !c.IsComma();
							}
							if (!e.Handled && (charType & CharType.QuestionMark) != 0)
							{
								e.Handled = !c.IsQuestionMark();
							}
							if (!e.Handled && (charType & CharType.NumPeriod) != 0)
							{
								// Accepts either a digit or a period.
								e.Handled = !c.IsPeriod() && (!char.IsNumber(c));
							}
						}
					}
				}
			}

			// _sentMessage is static and shared by every control, so any key press in any control
			// clears a warning left by an earlier key.
			if (_sentMessage)
			{
				Injector.Resolve<IToolTipChange>().Set(string.Empty);
				_sentMessage = false;
			}
			if (e.Handled)
			{
				// Shown after the clear above, so a rejected key always leaves the warning visible
				// until the next key press.
				Injector.Resolve<IToolTipChange>().Set("Invalid character entered", ErrorType.Validation);
				_sentMessage = true;
			}
		}

		#endregion Methods
	}
}
