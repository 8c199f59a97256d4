/*
 * Article pairs a record of ordering data with a slash-separated configuration string and exposes
 * each field of that string as a typed value. Conf splits and trims the string once at
 * construction, and Article's properties read a segment by position and convert it through
 * _double, GetBool or Enum.TryParse. Bad boolean flags and enum codes raise WrongDataException
 * through WrongValue, while numbers that do not parse become NaN. IsConfiguration checks
 * beforehand that a string has the 17 segments the accessors index into. Configuration rebuilds a
 * shortened key from the material number and those segments.
 */
using System;


namespace Quint4Configurator.Model
{
    public class Article
    {
        #region-- internal data structures

        public class Info
        {
            public string MaterialNum;  // Material Number e.g. 2866446
            public string ArticleNum;   // Article Number e.g. QUINT4-230AC/24DC/5
            public int AC;              // Input tolerance AC
            public int Voltage;         // Nominal voltage
            public int Current;         // Nominal current
        }

        /// <summary>
        /// Exposes the raw trimmed segments by fixed position; no conversion or validation happens
        /// in this class.
        /// </summary>
        public class Conf
        {
            private string[] ss;

            public Conf(string conf)
            {
                // Segment 0 is kept, but no accessor reads it, because the fields start at index
                // 1; input with fewer than 17 segments makes the higher accessors throw
                // IndexOutOfRangeException.
                this.ss = conf.Split('/');
                for (int i = 0; i < this.ss.Length; i++)
                {
                    // Trimming means later parsing sees "Y" rather than " Y ", but any text after
                    // the code inside a segment is still there.
                    this.ss[i] = this.ss[i].Trim();
                }
            }

            public string V_OUT { get { return ss[1]; } }
            public string P_USE { get { return ss[2]; } }
            public string SW_BLOCK { get { return ss[3]; } }
            public string REM_CON { get { return ss[4]; } }
            public string SOUT1 { get { return ss[5]; } }
            public string TOUT1 { get { return ss[6]; } }
            public string SOUT2 { get { return ss[7]; } }
            public string TOUT2 { get { return ss[8]; } }
            public string SOUT1314 { get { return ss[9]; } }
            public string TOUT1314 { get { return ss[10]; } }
            public string OUT_CHAR { get { return ss[11]; } }
            public string SFB { get { return ss[12]; } }
            public string D_BOOST { get { return ss[13]; } }
            public string S_BOOST { get { return ss[14]; } }
            public string FM_CURR { get { return ss[15]; } }
            public string FM_TIME { get { return ss[16]; } }

            public string Configuration
            {
                get
                {
                    string cfg = "";
                    // Starting at 1 drops segment 0, and each later segment adds "/" plus its
                    // first space-delimited token, e.g. segments "x", "24.0 V", "Y" give
                    // "/24.0/Y".
                    for (int i = 1; i < this.ss.Length; i++)
                    {
                        string s = this.ss[i].Split(' ')[0]; // drop comments

                        cfg += "/" + s;
                    }
                    return cfg;
                }
            }
        }

        #endregion


        #region-- public properties

        public string MaterialNum { get { return inf.MaterialNum; } }
        public string ArticleNum { get { return inf.ArticleNum; } }

        public int AC { get { return inf.AC; } }
        public int Voltage { get { return inf.Voltage; } }
        public int Current { get { return inf.Current; } }
        /// <summary>
        /// Integer product converted to double, e.g. Voltage 24 and Current 5 give 120.
        /// </summary>
        public double Pnenn { get { return Voltage * Current; } }

        public Conf conf { get { return cnf; } }

        /// <summary>
        /// A segment that does not parse yields NaN rather than an exception.
        /// </summary>
        public double V_OUT  { get { return _double(cnf.V_OUT); } }
        /// <summary>
        /// Flags go through GetBool, so anything other than exactly "Y" or "N" throws
        /// WrongDataException.
        /// </summary>
        public bool P_USE    { get { return GetBool("P_USE", cnf.P_USE); } }
        public bool SW_BLOCK { get { return GetBool("SW_BLOCK", cnf.SW_BLOCK); } }

        /// <summary>
        /// D takes 1 from its position while C and O are set to 2 and 3; parsing matches the names.
        /// </summary>
        public enum RemCon { None, D, O = 3, C = 2 };
        public RemCon REM_CON {
            get {
                RemCon res;

                // Enum.TryParse here is case-sensitive and compares the whole trimmed segment, so
                // trailing text makes it fail; numeric strings are also accepted, so "3" yields O.
                if (!Enum.TryParse(cnf.REM_CON, out res))
                {
                    // WrongEnum calls WrongValue, which throws, so the caller gets
                    // WrongDataException rather than None.
                    res = WrongEnum("REM_CON", cnf.REM_CON, RemCon.None);
                }
                return res;
            }
        }

        public enum SOut1
        {
            None, UH, UL, IH, IL, PH, PL, CH, CL, AC, OH, OL, TH, TL, LH, LL
        }

        public SOut1 SOUT1
        {
            get
            {
                SOut1 res;
                if (!Enum.TryParse(cnf.SOUT1, out res))
                {
                    res = WrongEnum("SOUT1", cnf.SOUT1, SOut1.None);
                }
                return res;
            }
        }
        public double TOUT1  { get { return _double(cnf.TOUT1); } }

        /// <summary>
        /// Same codes as SOut1, plus IA, UA and PA.
        /// </summary>
        public enum SOut2
        {
            None, UH, UL, IH, IL, PH, PL, CH, CL, AC, OH, OL, TH, TL, LH, LL, IA, UA, PA
        }
        public SOut2 SOUT2
        {
            get
            {
                SOut2 res;
                if (!Enum.TryParse(cnf.SOUT2, out res))
                {
                    res = WrongEnum("SOUT2", cnf.SOUT2, SOut2.None);
                }
                return res;
            }
        }
        public double TOUT2  { get { return _double(cnf.TOUT2); } }

        public enum SOut1314
        {
            None, UH, UL, IH, IL, PH, PL, CH, CL, AC, OH, OL, TH, TL, LH, LL
        }

        public SOut1314 SOUT1314
        {
            get
            {
                SOut1314 res;
                if (!Enum.TryParse(cnf.SOUT1314, out res))
                {
                    res = WrongEnum("SOUT1314", cnf.SOUT1314, SOut1314.None);
                }
                return res;
            }
        }
        public double TOUT1314  { get { return _double(cnf.TOUT1314); } }

        /// <summary>
        /// U is 1 by position, F is 2 and S is 4.
        /// </summary>
        public enum OutChar { None, U, S = 4, F = 2 }
        public OutChar OUT_CHAR
        {
            get
            {
                OutChar res;
                if (!Enum.TryParse(cnf.OUT_CHAR, out res))
                {
                    res = WrongEnum("OUT_CHAR", cnf.OUT_CHAR, OutChar.None);
                }
                return res;
            }
        }
        public bool S_BOOST  { get { return GetBool("S_BOOST", cnf.S_BOOST); } }
        public bool D_BOOST  { get { return GetBool("D_BOOST", cnf.D_BOOST); } }
        public bool SFB      { get { return GetBool("SFB", cnf.SFB); } }
        public double FM_CURR  { get { return _double(cnf.FM_CURR); } }
        public double FM_TIME  { get { return _double(cnf.FM_TIME); } }

        #endregion

        /// <summary>
        /// E.g. MaterialNum "123" with segments "x", "24.0 V", "Y" gives "123/24.0/Y".
        /// </summary>
        public string Configuration { get { return this.MaterialNum + this.conf.Configuration; } }

        #region-- exceptions

        /// <summary>
        /// Thrown for any flag or enum segment that does not match an expected code.
        /// </summary>
        public class WrongDataException : Exception
        {
            public WrongDataException(string message) : base(message) { }
        }

        #endregion


        #region-- helpers

        /// <summary>
        /// True only for exactly 17 slash-separated segments, matching indices 0 to 16 used by
        /// Conf; segment contents are not checked.
        /// </summary>
        public static bool IsConfiguration(string s)
        {
            bool isCfg = false;
            string[] ss = s.Split('/');

            if (ss.Length == 17)
            {
                isCfg = true;
            }
            return isCfg;
        }

        private static uint _uint(string s)
        {
            uint value;
            if (!uint.TryParse(s.Split(' ')[0], out value))
            {
                return uint.MaxValue;
            }
            return value;
        }

        private static double _double(string s)
        {
            double value;
            // Only the first token is parsed, with invariant culture, so "24.5 V" gives 24.5 in
            // any locale while "24,5" gives NaN.
            if (!double.TryParse(s.Split(' ')[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return double.NaN;
            }
            return value;
        }

        private bool GetBool(string prop, string value)
        {
            bool r = false;
            // The match is exact and case-sensitive; "y", an empty segment or "Y extra" all throw
            // through WrongValue.
            switch (value)
            {
                case "Y":
                    r = true;
                    break;
                case "N":
                    break;
                default:
                    WrongValue(prop, value);
                    break;
            }
            return r;
        }

        private T WrongEnum<T>(string prop, string value, T e)
        {
            WrongValue(prop, value);
            return e;
        }

        /// <summary>
        /// Being internal and static, it can be called from other classes in the assembly too; it
        /// never returns normally.
        /// </summary>
        internal static void WrongValue(string prop, string value)
        {
            string s = prop + " = " + value;
            // The resource text is formatted with one argument of the form "prop = value", e.g.
            // "SFB = X".
            string message = string.Format(Properties.PCLRes.TXT_UnexpectedValueInOrderKey, s);
            throw new WrongDataException(message);
        }

        #endregion

        #region-- private  (the constructor)

        /// <summary>
        /// Both fields are set once in the constructor and never replaced, so every property reads
        /// the same parsed segments.
        /// </summary>
        private Info inf;
        private Conf cnf;

        /// <summary>
        /// The configuration string is split right away, so a null conf throws here, but the
        /// segment count is only checked when a property indexes past it.
        /// </summary>
        public Article(Info info, string conf)
        {
            inf = info;
            cnf = new Conf(conf);
        }
        #endregion
    }

}
