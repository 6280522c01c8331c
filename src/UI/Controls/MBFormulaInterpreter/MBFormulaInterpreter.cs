/*
 * Parses a formula string into a tree of nodes that can be evaluated many times, and holds the ten
 * variable values that the tree reads. DoFormula clears the error flag and calls Zuteilung.
 * Zuteilung first tries a whole-string parenthesis, a number, PI, a one-letter variable or a
 * three-letter function call. Otherwise it splits the text at its lowest-ranked operator outside
 * parentheses and parses both sides recursively. Any part that cannot be parsed becomes a zero
 * node and sets the flag, so a tree is always returned and Error must be checked afterwards.
 * Parsing state lives in static fields that every recursive call overwrites.
 */
using System;
using System.Globalization;

namespace TELDAFEN.CarDiagnosticCenter.UI.Controls.MBFormulaInterpreter
{
    public abstract class Interpreter2
    {
        /// <summary>
        /// Maps a one-letter name to its slot in values by position, so "x" is slot 0 and "y" is
        /// slot 8.
        /// </summary>
        private static string vars = "xabcdefgyz";
        /// <summary>
        /// Variable storage shared by every parsed tree; it is read only when a tree is evaluated,
        /// not when it is parsed.
        /// </summary>
        private static double[] values = new double[10];

        /// <summary>
        /// Cleared only by DoFormula and set by any failing sub-parse, so it reports whether any
        /// part of the last formula failed.
        /// </summary>
        private static bool _fehler = false;
        private static string zc;
        /// <summary>
        /// Reused by the function-call branch for the closing parenthesis and by the operator scan
        /// for the split index, so its value does not survive a recursive call.
        /// </summary>
        private static int pos;

        /// <summary>
        /// Parenthesis depth; GetKlammer and the operator scan both reset and use it.
        /// </summary>
        private static int klammer;
        /// <summary>
        /// Rank of the best split operator found so far, from 0 for "+" up to 5 for "^"; 6 means
        /// none has been found yet.
        /// </summary>
        private static int ebene;

        private static int index;
        private static double res;

        /// <summary>
        /// Succeeds only when Op occurs in vars; Zuteilung calls it only for one-character strings.
        /// </summary>
        private static bool TryVariable(string Op, out int ind)
        {
            int i = vars.IndexOf(Op);
            if (i != -1)
            {
                ind = i;
                return true;
            }
            else
            {
                ind = -1;
                return false;
            }
        }

        /// <summary>
        /// True if the "-" at i is a sign: it follows another operator or "(", or it is the
        /// exponent sign of a number such as "1e-3". A leading "-" at 0 is handled after the scan.
        /// </summary>
        private static bool IsSignMinus(string Op, int i)
        {
            if (i == 0)
                return false;
            char p = Op[i - 1];
            if ("+-*/%^(".IndexOf(p) != -1)
                return true;
            // Example: in "2e-3" the "-" at 2 follows 'e' with the digit '2' before it, so it is
            // treated as a sign and not as a subtraction.
            return ((p == 'e') || (p == 'E')) && (i > 1) && (char.IsDigit(Op[i - 2]) || (Op[i - 2] == '.'));
        }

        /// <summary>
        /// Returns the index of the parenthesis that closes the one at start.
        /// </summary>
        private static int GetKlammer(string Op, int start)
        {
            int i = start;
            klammer = 0;

            for (int k = start; k < Op.Length; k++)
            {
                switch (Op.Substring(k, 1))
                {
                    case "(":
                        klammer++;
                        break;

                    case ")":
                        klammer--;
                        break;
                }

                // Depth is tested after every character, so if Op[start] is not "(" the result is
                // start at once; if the parenthesis never closes, i keeps start as well.
                if (klammer == 0)
                {
                    i = k;
                    break;
                }
            }

            return i;
        }

        private static VFFormelElement Zuteilung(string Op)
        {
            if (Op.Length == 0)
                _fehler = true;

            else
            {
                // Strips one pair of parentheses only when they enclose the whole text: "(a+b)"
                // becomes "a+b", but in "(a)*(b)" the match is at 2, so the text is kept as it is.
                if ((Op.StartsWith("(")) && GetKlammer(Op, 0) == Op.Length - 1)
                {
                    Op = Op.Substring(1, Op.Length - 2);
                }

                // NumberStyles.Float with a null provider uses the current culture, so the decimal
                // separator depends on it; signed and exponent forms such as "-3" or "1e-3" are
                // taken here as plain numbers.
                if (double.TryParse(Op, System.Globalization.NumberStyles.Float, null, out res))
                    return new VFNumberElement(res);

                else
                {
                    if ((Op.Length == 2) && (Op == "PI"))
                        return new VFNumberElement(Math.PI);

                    if ((Op.Length == 1) && TryVariable(Op, out index))

                        return new VFVariableElement(index);

                    // A function call is three letters, then "(", then the parenthesis that
                    // matches it as the last character, so "sin(30)+1" fails this test and is
                    // split at "+" instead.
                    if ((Op.Length > 4) && (Op.Substring(3, 1) == "("))
                    {
                        pos = GetKlammer(Op, 3);

                        if (pos == Op.Length - 1)
                        {
                            // Example: for "sin(30)", pos is 6, so zc is the 2 characters from
                            // index 4, which is "30".
                            zc = Op.Substring(4, (pos - 4));

                            // A three-letter name not listed here falls through to the operator
                            // scan, which finds no split point in text such as "foo(1)" and so
                            // reports an error.
                            switch (Op.Substring(0, 3))
                            {
                                case "sqr":
                                    return new VFVal1Element(Zuteilung(zc), new Val1EH(Math.Sqrt));

                                case "sin":
                                    return new VFVal1Element(Zuteilung(zc), new Val1EH(VFCalc.Sin));

                                case "cos":
                                    return new VFVal1Element(Zuteilung(zc), new Val1EH(VFCalc.Cos));

                                case "tan":
                                    return new VFVal1Element(Zuteilung(zc), new Val1EH(VFCalc.Tan));

                                case "log":
                                    return new VFVal1Element(Zuteilung(zc), new Val1EH(Math.Log10));

                                case "abs":
                                    return new VFVal1Element(Zuteilung(zc), new Val1EH(Math.Abs));

                                case "fac":
                                    return new VFVal1Element(Zuteilung(zc), new Val1EH(VFCalc.Faculty));

                            }
                        }
                    }

                    // The scan state must be reset here because the function branch above, or an
                    // earlier recursive call, may have left other values in these fields.
                    pos = 0;
                    ebene = 6;
                    klammer = 0;

                    // Scans right to left; only operators at depth 0 count, and an operator
                    // replaces the current choice only if its rank is lower. The rightmost
                    // operator of the lowest rank present wins, so chains of one rank group to the
                    // left: "a-b-c" splits at the second "-" into (a-b) and c.
                    for (int i = Op.Length - 1; i > -1; i--)
                    {
                        switch (Op.Substring(i, 1))
                        {
                            case "(":
                                {
                                    klammer++;
                                    break;
                                }

                            case ")":
                                {
                                    klammer--;
                                    break;
                                }

                            case "+":
                                {
                                    if (((klammer == 0) && (ebene > 0)))
                                    {
                                        pos = i;
                                        ebene = 0;
                                    }
                                    break;
                                }

                            case "-":
                                {
                                    // A "-" used as a sign is skipped, so "2*-3" splits at "*" and
                                    // "-3" is then parsed as a number.
                                    if (((klammer == 0) && (ebene > 1)) && !IsSignMinus(Op, i))
                                    {
                                        pos = i;
                                        ebene = 1;
                                    }
                                    break;
                                }

                            case "*":
                                {
                                    if (((klammer == 0) && (ebene > 2)))
                                    {
                                        pos = i;
                                        ebene = 2;
                                    }
                                    break;
                                }

                            case "%":
                                {
                                    if (((klammer == 0) && (ebene > 3)))
                                    {
                                        pos = i;
                                        ebene = 3;
                                    }
                                    break;
                                }

                            case "/":
                                {
                                    if (((klammer == 0) && (ebene > 4)))
                                    {
                                        pos = i;
                                        ebene = 4;
                                    }
                                    break;
                                }

                            case "^":
                                {
                                    if (((klammer == 0) && (ebene > 5)))
                                    {
                                        pos = i;
                                        ebene = 5;
                                    }
                                    break;
                                }

                        }
                    }

                    // A leading "-" that is the lowest-ranked operator negates the rest.
                    if ((pos == 0) && (ebene == 1))
                        return new VFVal2Element(new VFNumberElement(0), Zuteilung(Op.Substring(1)), new Val2EH(VFCalc.Subtract));

                    // A split point at index 0 (other than the leading "-" case above) or at the
                    // last character would leave an operand empty, so such text falls to the error
                    // return; this includes text where no operator was found, since pos then stays
                    // 0.
                    if (((pos != 0) && (pos != Op.Length - 1)))
                    {
                        zc = Op.Substring(pos, 1);

                        // The operands are copied to locals before recursing, because the nested
                        // calls overwrite the shared static fields.
                        string op1 = Op.Substring(0, pos);
                        string op2 = Op.Substring(pos + 1, Op.Length - (pos + 1));

                        switch (zc)
                        {

                            case "+":
                                return new VFVal2Element(Zuteilung(op1), Zuteilung(op2), new Val2EH(VFCalc.Add));

                            case "-":
                                return new VFVal2Element(Zuteilung(op1), Zuteilung(op2), new Val2EH(VFCalc.Subtract));

                            case "*":
                                return new VFVal2Element(Zuteilung(op1), Zuteilung(op2), new Val2EH(VFCalc.Multiply));
                            case "/":
                                return new VFVal2Element(Zuteilung(op1), Zuteilung(op2), new Val2EH(VFCalc.Divide));
                            case "%":
                                // IEEERemainder rounds the quotient to the nearest integer: 5%3
                                // gives 5 - 3*2 = -1, not 2.
                                return new VFVal2Element(Zuteilung(op1), Zuteilung(op2), new Val2EH(Math.IEEERemainder));
                            case "^":
                                return new VFVal2Element(Zuteilung(op1), Zuteilung(op2), new Val2EH(Math.Pow));
                        }
                    }
                }
            }

            // Reached for empty text and for anything that matches no rule; the zero node keeps
            // the tree complete while the flag records the failure.
            _fehler = true;
            return new VFNumberElement(0);
        }

        /// <summary>
        /// Entry point. Empty input returns a zero node with the error flag set; any other input
        /// resets the flag before parsing, so Error afterwards covers only this formula.
        /// </summary>
        public static VFFormelElement DoFormula(string formel)
        {
            if ((formel == ""))
            {
                _fehler = true;
                return new VFNumberElement(0);
            }

            _fehler = false;
            return Zuteilung(formel);
        }

        public static bool Error
        {
            get
            {
                return _fehler;
            }
        }

        /// <summary>
        /// Indices outside 0 to 9 read as 0.
        /// </summary>
        public static double GetVariable(int index)
        {
            if ((index > -1) && (index < 10))
                return values[index];
            else
                return 0;
        }

        /// <summary>
        /// Writes to indices outside 0 to 9 are ignored. A value set here affects every tree that
        /// was already built, because variable nodes read it at evaluation time.
        /// </summary>
        public static void SetVariable(int index, double val)
        {
            if ((index > -1) && (index < 10))
                values[index] = val;
        }

    }

    #region Abstract Class

    /// <summary>
    /// Evaluation computes Value recursively from the node down to its leaves each time it is read;
    /// no result is cached.
    /// </summary>
    public abstract class VFFormelElement
    {
        public abstract double Value { get; }
    }

    #endregion

    #region Two Value Operator

    public class VFVal2Element : VFFormelElement
    {
        private VFFormelElement _el1;
        private VFFormelElement _el2;
        private Val2EH _deleg;
        public VFVal2Element(VFFormelElement el1, VFFormelElement el2, Val2EH deleg)
        {
            _el1 = el1;
            _el2 = el2;
            _deleg = deleg;
        }

        public override double Value
        {
            get
            {
                // Evaluates the left operand, then the right one, then applies the operator to
                // them in that order.
                return _deleg(_el1.Value, _el2.Value);
            }
        }
    }

    #endregion

    #region One Value Operator

    public class VFVal1Element : VFFormelElement
    {
        private VFFormelElement _elem;
        private Val1EH _deleg;

        public VFVal1Element(VFFormelElement elem, Val1EH deleg)
        {
            _elem = elem;
            _deleg = deleg;
        }

        public override double Value
        {
            get
            {
                return _deleg(_elem.Value);
            }
        }
    }
    #endregion

    #region Number

    public class VFNumberElement : VFFormelElement
    {
        private double _val;

        public VFNumberElement(double val)
        {
            _val = val;
        }

        public override double Value
        {
            get
            {
                return _val;
            }
        }
    }
    #endregion

    #region Variable
    /// <summary>
    /// Holds only a slot index and reads the current value from Interpreter2 each time Value is
    /// read.
    /// </summary>
    public class VFVariableElement : VFFormelElement
    {
        private int _index;

        public VFVariableElement(int index)
        {
            _index = index;
        }

        public override double Value
        {
            get
            {
                return Interpreter2.GetVariable(_index);
            }
        }
    }

    #endregion

    #region Mathematics
    public abstract class VFCalc
    {
        public static double Multiply(double v1, double v2)
        {
            return v1 * v2;
        }

        public static double Add(double v1, double v2)
        {
            return v1 + v2;
        }

        public static double Subtract(double v1, double v2)
        {
            return v1 - v2;
        }

        public static double Divide(double v1, double v2)
        {
            return v1 / v2;
        }

        /// <summary>
        /// Takes the angle in degrees: sin(30) computes Math.Sin(PI*30/180), which is 0.5.
        /// </summary>
        public static double Sin(double val)
        {
            return Math.Sin((Math.PI * val) / 180);
        }

        public static double Cos(double val)
        {
            return Math.Cos((Math.PI * val) / 180);
        }

        public static double Tan(double val)
        {
            return Math.Tan((Math.PI * val) / 180);
        }

        /// <summary>
        /// Factorial by repeated multiplication. Infinite, NaN, negative or fractional input gives
        /// NaN, and 0 gives 1.
        /// </summary>
        public static double Faculty(double number)
        {

            if ((double.IsInfinity(number)) || (double.IsNaN(number)) || (number < 0) || (number % 1 != 0))
                return double.NaN;

            // Caps the loop at 2000 steps; by then the product has long since overflowed to
            // positive infinity, which happens above 170.
            if (number > 2000)
                number = 2000;

            double result = 1;
            // Multiplies 1 through number, so 5 gives 1*2*3*4*5 = 120.
            for (int i = 0; i < number; i++)
            {
                result *= i + 1;
            }
            return result;
        }
    }



    #endregion
}
