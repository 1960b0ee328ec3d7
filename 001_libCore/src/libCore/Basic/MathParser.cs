/*
 * Recursive-descent evaluator. Evaluate resets the cursor and calls ParseSum, which calls
 * ParseProduct, which calls ParseFactor, so * and / bind tighter than + and -. All three share
 * _text and _pos: each reads from _pos and moves it past what it consumed, and Peek skips
 * whitespace before every look. The first unusable character makes a parser return false, and that
 * false passes straight up. A dot is not a separator: "1.5" stops after 1 and fails because text
 * is left over.
 */
using System;
using System.Globalization;

namespace libCore.Basic
{
    /// <summary>
    /// Evaluates arithmetic text: + - * / with the usual precedence, parentheses, unary minus and
    /// numbers with a comma as decimal separator ("1,5").
    /// </summary>
    public class MathParser
    {
        private string _text;
        private int _pos;
        private double _result;

        /// <summary>
        /// value of the last expression evaluated
        /// </summary>
        public double Result
        {
            get { return _result; }
        }

        /// <summary>
        /// evaluate expression
        /// </summary>
        /// <param name="expression">expression text</param>
        /// <returns>true if the whole text parsed to a finite value; Result holds it</returns>
        public bool Evaluate(string expression)
        {
            // Cleared first, so a null or failed call leaves Result at 0 rather than at the
            // previous value.
            _result = 0;
            if (expression == null)
                return false;
            _text = expression;
            _pos = 0;
            double value;
            if (!ParseSum(out value))
                return false;
            SkipSpaces();
            // Rejects leftover text and non-finite results: "2 3" stops after 2, and "1/0" gives
            // infinity, so both return false.
            if (_pos != _text.Length || double.IsNaN(value) || double.IsInfinity(value))
                return false;
            _result = value;
            return true;
        }

        private bool ParseSum(out double value)
        {
            if (!ParseProduct(out value))
                return false;
            while (true)
            {
                char op = Peek();
                if (op != '+' && op != '-')
                    return true;
                _pos++;
                double right;
                if (!ParseProduct(out right))
                    return false;
                // Folding inside the loop makes the operators left-associative: "8-3-2" is (8-3)-2
                // = 3.
                value = op == '+' ? value + right : value - right;
            }
        }

        private bool ParseProduct(out double value)
        {
            if (!ParseFactor(out value))
                return false;
            while (true)
            {
                char op = Peek();
                if (op != '*' && op != '/')
                    return true;
                _pos++;
                double right;
                if (!ParseFactor(out right))
                    return false;
                value = op == '*' ? value * right : value / right;
            }
        }

        private bool ParseFactor(out double value)
        {
            value = 0;
            char c = Peek();
            // Unary minus recurses into ParseFactor, so it binds tighter than *: "-2*3" is (-2)*3,
            // and "--2" is 2.
            if (c == '-')
            {
                _pos++;
                if (!ParseFactor(out value))
                    return false;
                value = -value;
                return true;
            }
            if (c == '(')
            {
                _pos++;
                // The inner ParseSum stops at ')' because it is not an operator; a missing ')'
                // fails the whole parse.
                if (!ParseSum(out value) || Peek() != ')')
                    return false;
                _pos++;
                return true;
            }
            int start = _pos;
            while (_pos < _text.Length && IsDigit(_text[_pos]))
                _pos++;
            if (_pos < _text.Length && _text[_pos] == ',')
            {
                _pos++;
                while (_pos < _text.Length && IsDigit(_text[_pos]))
                    _pos++;
            }
            string number = _text.Substring(start, _pos - start);
            // Accepts digits with at most one comma: "1,5" gives 1.5, "5," becomes "5." and
            // TrimEnd reduces it to 5, and ",5" gives 0.5. A lone comma or an empty match fails.
            if (number.Length == 0 || number == ",")
                return false;
            value = double.Parse(number.Replace(',', '.').TrimEnd('.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            return true;
        }

        private static bool IsDigit(char c)
        {
            return c >= '0' && c <= '9';
        }

        private char Peek()
        {
            SkipSpaces();
            // At the end of the text this returns '\0', which matches no operator and so ends the
            // loops in ParseSum and ParseProduct.
            return _pos < _text.Length ? _text[_pos] : '\0';
        }

        private void SkipSpaces()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                _pos++;
        }
    }
}
