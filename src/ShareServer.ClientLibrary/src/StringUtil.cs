/*
 * Provides Try-style parsing wrappers for .NET primitive types, plus a null-or-empty check. Each
 * TryParse method rejects null or empty input before parsing, then calls the type's Parse using
 * the current culture. Any exception is turned into false. The value is written only on success,
 * so the caller's earlier value survives a failure. Because value is a ref parameter, the caller
 * must initialise the variable before the call. The class has no access modifier, so it is visible
 * only inside this assembly.
 */
using System;

namespace ShareServer.ClientLibrary
{
    /// <summary>
    /// This class contains methods that deal with parsing strings to a value.
    /// </summary>
    class StringUtil
    {
        #region IsNullOrEmpty
        /// <summary>
        /// Check that a string is not empty or null.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <returns>Bool.</returns>
        public static bool IsNullOrEmpty(string input)
        {
            // Length can never be negative, so this is the same as an empty check. A string of
            // spaces such as " " counts as not empty.
            return (input == null || input.Length <= 0);
        }
        #endregion

        #region TryParseBoolean

        /// <summary>
        /// Parse the given input to a bool.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Bool.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseBoolean(string input, ref bool value)
        {
            // Null and empty input return false without calling Parse; value keeps whatever it
            // held.
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // Boolean.Parse accepts "true" or "false" in any letter case with surrounding
                // whitespace. "1" and "yes" throw and give false.
                value = Boolean.Parse(input);
            }
            catch
            {
                // Every exception type, including format and overflow, maps to false, and value is
                // left untouched.
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseByte

        /// <summary>
        /// Parse the given input to a byte.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Byte.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseByte(string input, ref byte value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // The range is 0 to 255. "256" overflows and "-1" is rejected, both returning
                // false.
                value = Byte.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseSByte

        /// <summary>
        /// Parse the given input to a .net sbyte.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">SByte.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseSByte(string input, ref sbyte value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // The range is -128 to 127, so "200" returns false.
                value = SByte.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseShort

        /// <summary>
        /// Parse the given input to a short.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Short.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseShort(string input, ref short value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // The range is -32768 to 32767, so "40000" returns false.
                value = Int16.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseInteger

        /// <summary>
        /// Parse the given input to a .net int.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Int.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseInteger(string input, ref int value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // Integer parsing allows no decimal point: "1.5" returns false, as does the
                // overflowing "2147483648".
                value = Int32.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseLong

        /// <summary>
        /// Parse the given input to a long.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Long.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseLong(string input, ref long value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // Covers the full 64-bit range. Digits with a decimal point still fail, as with
                // the int version.
                value = Int64.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseSingle

        /// <summary>
        /// Parse the given input to a single.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Single.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseSingle(string input, ref float value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // The decimal separator follows the current culture, so "1,5" can parse as 1.5
                // under a comma-decimal culture but not under others.
                value = Single.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseDouble

        /// <summary>
        /// Parse the given input to a double.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Double.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseDouble(string input, ref double value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // The default style allows exponents and thousands separators; e.g. "1e3" gives
                // 1000, and the separator characters follow the current culture.
                value = Double.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TryParseDate

        /// <summary>
        /// Parse the given input to a date.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="value">Date.</param>
        /// <returns>True if successfull.</returns>
        public static bool TryParseDate(string input, ref DateTime value)
        {
            if (input == null || input.Length <= 0) { return false; }
            try
            {
                // Day and month order follows the current culture. A string with only a time of
                // day takes today's date.
                value = DateTime.Parse(input);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
