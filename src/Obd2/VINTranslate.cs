/*
 * Decodes a vehicle identification number into region, country, model year, manufacturer, model
 * and plant strings. The constructor stores an upper-cased copy of the code. DecodeVIN then runs
 * each private decoder over that copy and keeps the results in fields, which the read-only
 * properties return, so every property is null until DecodeVIN has run. Region and country come
 * from the first one or two characters, and the manufacturer comes from the first three or two.
 * Model and plant are read from later positions chosen per manufacturer, so those two decoders
 * take the manufacturer string as input. Any decoder that finds no table entry returns an empty
 * string, and IsValid is a separate static length check that DecodeVIN does not call.
 */
#region Using directives

using System;

#endregion

namespace TELDAFEN.CarDiagnosticCenter.Obd2
{
    /// <summary>
    /// Objektbeschreibung von VINTranslate.
    /// </summary>
    public class VINTranslate
    {
        #region Private-Member

        /// <summary>
        /// The upper-cased code that every decoder reads by index or Substring. It stays null when
        /// the constructor receives null or an empty string, and DecodeVIN then throws a
        /// NullReferenceException on its first index into it.
        /// </summary>
        private string _vinCode;
        /// <summary>
        /// This field and the five below each hold one result of DecodeVIN. They are null until
        /// that method runs. Afterwards each holds either a table entry or an empty string, because
        /// every decoder returns a literal or string.Empty and never null.
        /// </summary>
        private string _ModelYear;
        private string _Region;
        private string _Country;
        private string _Manufacturer;
        private string _Model;
        private string _Plant;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Only stores the code and decodes nothing. A caller must call DecodeVIN before reading
        /// any property, or every property still returns null.
        /// </summary>
        public VINTranslate(string vinCode)
        {
            // A null or empty input skips the assignment, so _vinCode keeps its default null and
            // no empty string is ever stored.
            if (!string.IsNullOrEmpty(vinCode))
            {
                // Upper-casing with the invariant culture lets lower-case input match the
                // upper-case keys of every table. For example, "wvw..." becomes "WVW..." and is
                // then found as Volkswagen by VINGetManufacturer.
                _vinCode = vinCode.ToUpperInvariant();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The properties return the stored fields and never decode on demand, so each shows the
        /// result of the most recent DecodeVIN call on this instance.
        /// </summary>
        public string ModelYear
        {
            get { return _ModelYear; }
        }
        /// <summary>
        /// Set from VINGetRegion, which looks only at the first character of the code.
        /// </summary>
        public string Region
        {
            get { return _Region; }
        }
        /// <summary>
        /// Set from VINGetCountry, which reads the first one or two characters and therefore needs
        /// a code of at least two characters.
        /// </summary>
        public string Country
        {
            get { return _Country; }
        }
        /// <summary>
        /// Set from VINGetManufacturer. Its exact string is what VINGetModel and VINGetPlant switch
        /// on.
        /// </summary>
        public string Manufacturer
        {
            get { return _Manufacturer; }
        }
        /// <summary>
        /// Stays empty for any manufacturer string that VINGetModel has no case for.
        /// </summary>
        public string Model
        {
            get { return _Model; }
        }
        /// <summary>
        /// Stays empty for any manufacturer string that VINGetPlant has no case for.
        /// </summary>
        public string Plant
        {
            get { return _Plant; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Decodes the Region as a string
        /// <remarks>
        /// VIN Position 1
        /// </remarks>
        /// </summary>
        /// <returns>Reutrn the Region</returns>
        private string VINGetRegion()
        {
            // Reads only the first character, and the constructor guarantees it exists whenever
            // _vinCode is not null.
            char regionChar = _vinCode[0];
            // The tests compare char codes, so letter ranges and digit ranges are separate. For
            // example, 'W' lies between 'S' and 'Z' and returns Europe, while 'I' sits between the
            // A..H and J..R ranges and matches no letter range.
            if (regionChar >= 'A' && regionChar <= 'H')
                return "Afrika";
            if (regionChar >= 'J' && regionChar <= 'R')
                return "Asia";
            if (regionChar >= 'S' && regionChar <= 'Z')
                return "Europe";
            // Digits are tested after all letters. For example, '4' lies in '1'..'5' and returns
            // North America.
            if (regionChar >= '1' && regionChar <= '5')
                return "North America";
            if (regionChar >= '6' && regionChar <= '7')
                return "Oceania";
            // '0' has its own test because its char code is below '1' and so falls outside the
            // '8'..'9' range.
            if ((regionChar >= '8' && regionChar <= '9') || regionChar == '0')
                return "South America";

            // Any character outside every range, such as 'I' or punctuation, gives an empty
            // string.
            return string.Empty;
        }

        /// <summary>
        /// Decodes the Localtion as a string
        /// <remarks>
        /// VIN Position 1, 2 or 3
        /// </remarks>
        /// </summary>
        /// <returns>Reutrn the Country</returns>
        private string VINGetCountry()
        {
            // firstChar holds the first character and firstTwoChars holds the first two. The
            // first test that matches decides the country, so the order of the checks matters
            // wherever ranges overlap.
            String firstChar = _vinCode.Substring(0, 1);
            // Substring(0, 2) needs at least two characters, so a one-character code throws here
            // even though VINGetRegion accepted it.
            String firstTwoChars = _vinCode.Substring(0, 2);

            //Check Country Code Position 1 AND 2
            if (IsInRange(firstTwoChars, "AA", "AH"))
                return "South Africa";
            // A single-character argument takes the one-character branch of IsInRange, which
            // compares only the first character. So every code starting with 'J' returns Japan,
            // whatever follows.
            if (IsInRange(firstChar, "J", "J"))
                return "Japan";
            // Two-character ranges are tested position by position, not alphabetically. For
            // example, "KM" matches because K is within K..K and M is within L..R.
            if (IsInRange(firstTwoChars, "KL", "KR"))
                return "South Korea";
            // Any code starting with 'L' returns China from the first character alone.
            if (IsInRange(firstChar, "L", "L"))
                return "China";
            // India, Indonesia and Thailand split the second character of codes starting with 'M'
            // into A..E, F..K and L..R. For example, "MH" misses this range because H is past E,
            // then returns Indonesia.
            if (IsInRange(firstTwoChars, "MA", "ME"))
                return "India";
            if (IsInRange(firstTwoChars, "MF", "MK"))
                return "Indonesia";
            if (IsInRange(firstTwoChars, "ML", "MR"))
                return "Thailand";
            // The 'P' ranges leave gaps: "PG" fits neither A..E nor L..R and falls through to the
            // end.
            if (IsInRange(firstTwoChars, "PA", "PE"))
                return "Philippines";
            if (IsInRange(firstTwoChars, "PL", "PR"))
                return "Malaysia";
            // "SA" to "SM" covers second characters A to M, which VINCharVal maps to 0 to 12.
            if (IsInRange(firstTwoChars, "SA", "SM"))
                return "United Kingdom";
            // Germany matches either "SN".."ST" or any code starting with 'W'. For example, "WDB"
            // fails every earlier test because none of them starts with 'W', then matches the
            // single-character test here.
            if (IsInRange(firstTwoChars, "SN", "ST") || IsInRange(firstChar, "W", "W"))
                return "Germany";
            if (IsInRange(firstTwoChars, "SU", "SZ"))
                return "Poland";
            // The 'T' ranges are checked in sequence. For example, "TK" misses A..H and then falls
            // inside J..P.
            if (IsInRange(firstTwoChars, "TA", "TH"))
                return "Switzerland";
            if (IsInRange(firstTwoChars, "TJ", "TP"))
                return "Czech Republic";
            if (IsInRange(firstTwoChars, "TR", "TV"))
                return "Hungary";
            if (IsInRange(firstTwoChars, "VA", "VE"))
                return "Austria";
            // "VF7" misses Austria because F (5) is past E (4), then matches here with F inside
            // F..R (5..17).
            if (IsInRange(firstTwoChars, "VF", "VR"))
                return "France";
            if (IsInRange(firstTwoChars, "VS", "VW"))
                return "Spain";
            // Under VINCharVal the second-character bounds here are X (23) and '2' (92), so X, Y,
            // Z, '1' and '2' all fall inside. For example, "VZ" returns Yugoslavia.
            if (IsInRange(firstTwoChars, "VX", "V2"))
                return "Yugoslavia";
            if (IsInRange(firstTwoChars, "XL", "XL"))
                return "Netherlands";
            if (IsInRange(firstTwoChars, "XS", "XW"))
                return "USSR";
            // This range works because VINCharVal maps '0' to 100, above '9' at 99. The second
            // character may therefore be any digit from '3' to '9', or '0'.
            if (IsInRange(firstTwoChars, "X3", "X0"))
                return "Russia";
            if (IsInRange(firstTwoChars, "YA", "YE"))
                return "Belgium";
            if (IsInRange(firstTwoChars, "YF", "YK"))
                return "Finland";
            if (IsInRange(firstTwoChars, "YS", "YW"))
                return "Sweden";
            // Italy takes second characters A to R. For example, "ZFF" returns Italy from "ZF".
            if (IsInRange(firstTwoChars, "ZA", "ZR"))
                return "Italy";

            // The North American block looks only at the first digit. '1', '4' and '5' return the
            // same string, so "1FA" returns it without the second character being read.
            if (IsInRange(firstChar, "1", "1") || IsInRange(firstChar, "4", "5"))
                return "United Stated";
            if (IsInRange(firstChar, "2", "2"))
                return "Canada";
            if (IsInRange(firstChar, "3", "3"))
                return "Mexico";
            // The second character must be A..W (0..22), so "6X" matches nothing and "6A" returns
            // Australia.
            if (IsInRange(firstTwoChars, "6A", "6W"))
                return "Australia";
            if (IsInRange(firstTwoChars, "7A", "7E"))
                return "New Zealand";
            if (IsInRange(firstTwoChars, "8A", "8E"))
                return "Argentinia";
            if (IsInRange(firstTwoChars, "8F", "8J"))
                return "Chile";
            // Like the Yugoslavia range, the second-character bounds 23..92 admit X, Y, Z, '1' and
            // '2' after an '8'.
            if (IsInRange(firstTwoChars, "8X", "82"))
                return "Venezuela";
            // Brazil covers "9A".."9E" and, through the digit values 93..99, "93" to "99". For
            // example, "93U" misses the letter range and matches the digit range.
            if (IsInRange(firstTwoChars, "9A", "9E") || IsInRange(firstTwoChars, "93", "99"))
                return "Brazil";
            // "9F".."9J" spans second-character values 5 to 9.
            if (IsInRange(firstTwoChars, "9F", "9J"))
                return "Colombia";

            // Any code not matched above gives an empty string. For example, "ZS" fails because S
            // is past R, and so does every code starting with 'I'.
            return string.Empty;
        }

        /// <summary>
        /// Decodes the ModelYear as a string
        /// <remarks>
        /// VIN Position 10
        /// </remarks>
        /// </summary>
        /// <returns>Reutrn the Model Year</returns>
        private string VINGetModelYear()
        {
            // Mercedes Benz codes skip year decoding and return an empty string. This calls
            // VINGetManufacturer a second time, independent of the _Manufacturer field, so it
            // needs the three characters that method reads.
            if (VINGetManufacturer() == "Mercedes Benz")
                return string.Empty;

            // Index 9 is the tenth character, so a code shorter than ten characters throws here.
            char CheckYear = _vinCode[9];
            // Letters A to E give 2010 to 2014, and letters F to Y give 1985 to 2000. For example,
            // 'C' returns 2012 and 'W' returns 1998. The letters I, O, Q, U and Z have no entry
            // and reach the empty result.
            if (CheckYear == 'A') return "2010";
            if (CheckYear == 'B') return "2011";
            if (CheckYear == 'C') return "2012";
            if (CheckYear == 'D') return "2013";
            if (CheckYear == 'E') return "2014";
            // F starts the older span at 1985. Each later letter in the table adds one year,
            // skipping the unlisted letters, so J follows H as 1988.
            if (CheckYear == 'F') return "1985";
            if (CheckYear == 'G') return "1986";
            if (CheckYear == 'H') return "1987";
            if (CheckYear == 'J') return "1988";
            if (CheckYear == 'K') return "1989";
            if (CheckYear == 'L') return "1990";
            if (CheckYear == 'M') return "1991";
            if (CheckYear == 'N') return "1992";
            if (CheckYear == 'P') return "1993";
            if (CheckYear == 'R') return "1994";
            if (CheckYear == 'S') return "1995";
            if (CheckYear == 'T') return "1996";
            if (CheckYear == 'V') return "1997";
            if (CheckYear == 'W') return "1998";
            if (CheckYear == 'X') return "1999";
            if (CheckYear == 'Y') return "2000";
            // The digits '1' to '9' give 2001 to 2009, so a digit's year is 2000 plus its value.
            // For example, '7' returns 2007.
            if (CheckYear == '1') return "2001";
            if (CheckYear == '2') return "2002";
            if (CheckYear == '3') return "2003";
            if (CheckYear == '4') return "2004";
            if (CheckYear == '5') return "2005";
            if (CheckYear == '6') return "2006";
            if (CheckYear == '7') return "2007";
            if (CheckYear == '8') return "2008";
            if (CheckYear == '9') return "2009";

            // Any other character, including '0', gives an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Decodes the manufacturer details.
        /// </summary>
        /// <returns></returns>
        private string VINGetManufacturer()
        {
            // The first three characters form the manufacturer key, so a code shorter than three
            // characters throws on this Substring.
            string WMI = _vinCode.Substring(0, 3);
            // Three-character keys are tried before two-character ones, so a specific key wins
            // over a general one. For example, "JT1" returns Lexus here even though the
            // two-character table maps "JT" to Toyota.
            switch (WMI)
            {
                // The returned names are compared as literal strings by VINGetModelYear,
                // VINGetModel and VINGetPlant. Changing a spelling here, such as "Mercedes Benz",
                // silently detaches those decoders from it.
                case "ZAR": return "Alfa Romeo";
                case "ZD4": return "Aprilia";
                case "WAU":
                case "WAC":
                case "TRU":
                case "WUA":
                case "AAA":
                // Six different keys share the "Audi" string, so VINGetModel and VINGetPlant treat
                // all of them alike.
                case "93U": return "Audi";
                case "WBA":
                case "LBV":
                case "WBS":
                case "WBM":
                case "4US":
                case "5UM":
                case "5UX":
                case "SA9":
                case "SCA":
                case "3AV":
                case "X4X":
                case "MMF":
                // Every key in this group, including "4US" and "NC0", returns "BMW". VINGetModel
                // then decodes all of them from characters four to seven.
                case "NC0": return "BMW";
                case "B7J":
                case "S2D":
                case "1C3":
                case "1C4":
                case "1J4": return "Chrysler";
                case "VF7": return "Citroen";
                case "KLY": return "Daewoo";
                case "JDA": return "Daihatsu";
                case "WDC":
                case "WDB":
                case "WDD":
                    // This is the only manufacturer string that VINGetModelYear tests, and it
                    // makes the model year empty.
                    return "Mercedes Benz";
                case "WXF": return "Fendt";
                case "ZFF": return "Ferrari";
                case "ZFA": return "Fiat";
                case "WFO":
                case "VS6":
                case "1FA":
                case "1FB":
                case "1FC":
                case "1FD":
                case "1FM":
                case "1FT":
                case "2FM":
                case "2MR":
                case "2MH":
                case "2ME":
                case "2LN":
                case "2L1":
                case "2FT":
                case "2FR":
                case "2FL":
                case "2FD":
                case "2FC":
                case "2FB":
                case "2FA":
                case "2M0":
                case "WF8":
                case "WF7":
                case "WF6":
                case "WF5":
                case "WF4":
                case "WF3":
                case "WF2":
                case "WF1":
                case "WF0":
                case "SFA":
                case "XLC":
                case "TW2":
                case "8AF":
                case "5LT":
                case "1ZV":
                case "1NJ":
                // Every key in this long group returns "Ford", so VINGetModel decodes all of them
                // from the ninth character alone. VINGetPlant has no Ford case.
                case "1MR": return "Ford";
                case "WHB": return "Hobby";
                case "SHS":
                case "ZDC":
                case "JH2":
                case "JHM":
                case "LUC":
                // "JHM" returns Honda from this table, and other "JH" codes reach the same string
                // through the two-character fallback.
                case "1HF": return "Honda";
                case "KMH": return "Hyundai";
                case "SAJ": return "Jaguar";
                case "4J4": return "Jeep Eagle";
                case "KNE":
                case "KNA": return "Kia";
                case "SAL": return "Land Rover";
                case "JT1": return "Lexus";
                case "WMA": return "MAN";
                case "ZMA": return "Maserati";
                case "JMZ": return "Mazda";
                case "WMW": return "MINI";
                case "JMB":
                case "JMA":
                case "JMR":
                case "JMP":
                case "MMA":
                case "MMB":
                case "XMC":
                case "XMD":
                // Mitsubishi is also reached through the two-character key "A3" below, and both
                // paths lead to the same model and plant tables.
                case "4MB": return "Mitsubishi";
                case "SJN":
                case "JN1": return "Nissan";
                case "W0L":
                case "SCC":
                case "WJR":
                case "VSX":
                // The five Opel keys share one model table keyed on characters five and six.
                case "4GD": return "Opel";
                case "VF3": return "Peugeot";
                case "WP0": return "Porsche";
                case "PL1": return "Proton ";
                case "VF1": return "Renault";
                case "SAR":
                case "SAX": return "Rover";
                case "YS3": return "Saab";
                case "VSS": return "Seat";
                case "TMB": return "Skoda";
                case "KPT": return "Ssangyong";
                case "WTA": return "Tabbert";
                case "JTF": return "Toyota";
                case "WV1":
                case "WV2":
                case "WV3":
                case "WVW":
                case "W09":
                case "9BW":
                case "1VW":
                case "1V3":
                case "1V2":
                // All ten keys, including "9BW" and "1VW", return "Volkswagen", so they share one
                // model table and the plant table that Volkswagen shares with Audi.
                case "1V1": return "Volkswagen";
                case "YV1":
                case "YV2":
                case "YV3":
                case "YV4":
                case "YV5":
                // "YV1" to "YV6" all return "Volvo". Other "YV" codes have no two-character entry
                // and return empty.
                case "YV6": return "Volvo";

                default:
                    // If no three-character entry matches, the lookup uses the first two
                    // characters, which the table below lists.
                    WMI = _vinCode.Substring(0, 2);
                    // For example, "JT2" has no three-character entry, so the two-character key
                    // "JT" is tried here and returns Toyota.
                    switch (WMI)
                    {
                        case "A3":
                            return "Mitsubishi";
                        case "JA":
                            return "Isuzu";
                        case "JF":
                        case "4S":
                            return "Subaru";
                        case "JH":
                        case "1H":
                        case "3H":
                        case "5F":
                            // Four prefixes from different first characters share the "Honda"
                            // string.
                            return "Honda";
                        case "JK":
                            return "Kawasaki";
                        case "JM":
                        case "4F":
                            return "Mazda";
                        case "4M":
                            return "Mercury";
                        case "JN":
                        case "1N":
                        case "3N":
                            return "Nissan";
                        case "JS":
                            return "Suzuki";
                        case "JT":
                        case "2T":
                        case "4T":
                        case "5T":
                            return "Toyota";
                        case "KL":
                            return "Daewoo";
                        case "1L":
                        case "5L":
                            return "Lincoln";
                        case "1G":
                        case "2G":
                        case "3G":
                        case "6H":
                        case "G1":
                            // VINGetModel and VINGetPlant have no case for this string, so model
                            // and plant stay empty for these prefixes.
                            return "General Motors";
                        case "6F":
                            return "Ford";

                    }
                    // A miss in the inner switch leaves it without a return, reaches this break
                    // and then the empty result below.
                    break;
            }


            // Reached only when neither the three-character nor the two-character table has the
            // key.
            return string.Empty;
        }

        /// <summary>
        /// Decodes the model.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <returns></returns>
        private string VINGetModel(string manufacturer)
        {
            // Each manufacturer case reads its own slice of the code. A name without a case,
            // including the empty string from an unknown manufacturer, skips the switch and
            // returns empty.
            switch (manufacturer)
            {
                case "Audi":
                    // Characters seven to nine form the Audi key, so at least nine characters are
                    // needed. The variable declared here is scoped to the whole switch block,
                    // which is why later cases assign model without declaring it; moving this
                    // declaration into a nested block would break them.
                    string model = _vinCode.Substring(6, 3);
                    switch (model)
                    {
                        case "823":
                        case "825":
                        case "827":
                        case "829":
                        case "831":
                        case "833":
                        case "835":
                        case "837":
                        case "839":
                        case "840":
                        case "841":
                        case "843":
                        case "845":
                        case "847":
                        case "893":
                        case "894":
                        case "8A2":
                        case "8B3":
                        case "8C2":
                        case "8C5":
                            // Twenty three-character keys map to the "80" string. More "80" keys
                            // appear in the two-character fallback.
                            return "80";
                        case "855":
                        case "853":
                            return "90";
                        case "857":
                            return "Quattro";
                        case "4A2":
                        case "4A5":
                            return "100";
                        case "4B2":
                        case "4B5":
                        case "4F2":
                            return "A6";
                        case "4B4":
                            return "S6 Limousine";
                        case "4B6":
                            return "S6 Avant";
                        case "4B8":
                            return "A6 Lang";
                        case "4BH":
                            return "A6 Avant Allroad";
                        case "4C8":
                        case "4C2":
                            return "V8";
                        case "4D2":
                            return "A8";
                        case "4D8":
                            return "A8 Lang";
                        case "4E2":
                            return "A8 Limousine";
                        case "4E8":
                            return "A8 Limousine Lang";
                        // For example, "8D2" returns A4 here, while "8DX" misses this table and
                        // falls to the two-character key "8D", returning A4/S4.
                        case "8D2":
                        case "8D5":
                        case "8E2":
                        case "8E5":
                            return "A4";
                        case "8E9":
                            return "A4 Avant";
                        case "8G7":
                        case "8H7":
                            return "Cabriolet";
                        case "8L1":
                        case "8P1":
                            return "A3";
                        case "8N3":
                        case "8N9":
                            return "TT";
                        case "8PA":
                            return "A3 Sportback";
                        case "8Z0":
                            return "A2";

                        default:
                            // Keeps the same start position and drops the ninth character. This is
                            // used only when the three-character key is not listed.
                            model = _vinCode.Substring(6, 2);
                            switch (model)
                            {
                                case "43":
                                case "44":
                                case "4A":
                                    return "100";
                                case "4B":
                                    return "A6 Avant";
                                case "4C":
                                    return "V8";
                                case "4D":
                                    return "A8/S8";
                                case "81":
                                case "82":
                                case "89":
                                case "8A":
                                case "8C":
                                    return "80";
                                case "85":
                                case "8B":
                                    return "Coupé";
                                case "8D":
                                    return "A4/S4";
                                case "8G":
                                    return "Cabrio";
                                case "8l":
                                case "8L":
                                case "8P":
                                    return "A3";
                            }
                            // A miss in both Audi tables ends here and returns empty.
                            break;
                    }
                    break;
                case "Opel":
                    // Opel reads characters five and six first. For example, "92" returns Corsa A
                    // and "71" returns Corsa (Combo).
                    model = _vinCode.Substring(4, 2);
                    switch (model)
                    {
                        case "91":
                        case "92":
                        case "93":
                        case "94":
                        case "96":
                        case "97":
                        case "90":
                        case "99":
                            return "Corsa A";
                        case "71":
                            return "Corsa (Combo)";
                        case "33":
                        case "34":
                        case "35":
                        case "36":
                        case "37":
                        case "38":
                        case "39":
                            return "Kadett E 'Basis'";
                        case "43":
                        case "44":
                        case "45":
                        case "46":
                        case "47":
                        case "48":
                        case "49":
                            return "Kadett E 'Luxus'";
                        case "55":
                        case "51":
                        case "53":
                        case "56":
                        case "58":
                            return "Astra F GL";
                        case "52":
                        case "57":
                        case "59":
                            return "Astra F GLS";
                        case "54":
                            return "Astra F GSi";
                        case "81":
                        case "84":
                            return "Ascona C";
                        case "88":
                        case "86":
                            return "Vectra A LS";
                        case "87":
                        case "89":
                            return "Vectra A GL";
                        default:
                            // When the two-digit key misses, the fifth character alone decides.
                            // For example, "T5" has no two-character entry and returns Astra G.
                            model = _vinCode.Substring(4, 1);
                            switch (model)
                            {
                                case "A": return "Astra H / Zafira B";
                                case "E": return "Speedster";
                                case "H": return "Agila";
                                case "J": return "Vectra B";
                                case "M": return "Astra F";
                                case "S": return "Corsa B";
                                case "T": return "Astra G";
                                case "V": return "Omega B";
                                case "X": return "Corsa C";
                                case "Z": return "Vectra C / Signum";
                            }

                            break;
                    }
                    break;
                case "BMW":
                    // BMW uses the four characters from position four to seven, with no shorter
                    // fallback. For example, "AA13" returns 325is, and any unlisted key returns
                    // empty.
                    model = _vinCode.Substring(3, 4);
                    switch (model)
                    {
                        case "AA13":
                            return "325is";
                        case "AA23":
                            return "325isA";
                        case "AB03":
                            return "325isXA";
                        case "AB54":
                            return "325 & 325e(s)";
                        case "AB64":
                            return "325A & 325e(s)A";
                        case "AB93":
                            return "325iX";
                        case "AC74":
                            return "318i/4";
                        case "AC84":
                            return "318iA/4";
                        case "AD13":
                            return "325i/4";
                        case "AD23":
                            return "325iA/4";
                        case "AE03":
                            return "325iXA/4";
                        case "AE54":
                            return "325/4 & 325e/4";
                        case "AE64":
                            return "325A/4 & 325eA/4";
                        case "AE93":
                            return "325iX/4";
                        case "AF93":
                            return "318is";
                        case "AG33":
                            return "320i(s)";
                        case "AG43":
                            return "320iA";
                        case "AH31":
                            return "323i Euro";
                        case "AH41":
                            return "323iA Euro";
                        case "AY71":
                            return "318i N42";
                        case "AJ93":
                            return "318i/4";
                        case "BF93":
                        case "AK03":
                            // Both "BF93" and "AK03" return M3. Several other model strings, such
                            // as 733i, are likewise reached from more than one key.
                            return "M3";
                        case "AK74":
                            return "318i";
                        case "AK84":
                            return "318iA";
                        case "AV13":
                            return "320i (Canada)";
                        case "BA73":
                            return "318iC";
                        case "BB13":
                            return "325iC";
                        case "BB23":
                            return "325iCA";
                        case "BE53":
                            return "318is";
                        case "BE63":
                            return "318isA";
                        case "BF33":
                            return "325is";
                        case "BF43":
                            return "325isA";
                        case "BJ53":
                            return "325iC";
                        case "BJ63":
                            return "325iCA";
                        case "CA53":
                            return "318i";
                        case "CA63":
                            return "318iA";
                        case "CB63":
                            return "325i";
                        case "CB43":
                            return "325iA";
                        case "CJ95":
                            return "528i";
                        case "CJ97":
                            return "528iA";
                        case "DB24":
                            return "524tdA";
                        case "DB74":
                            return "533i";
                        case "DB84":
                            return "533iA";
                        case "DC71":
                            return "M535i Euro";
                        case "DC74":
                            return "535i(s)";
                        case "DC81":
                            return "M535iA Euro";
                        case "DC84":
                            return "535i(s)A";
                        case "DC93":
                            return "M5";
                        case "DK73":
                            return "528e";
                        case "DK83":
                            return "528eA";
                        case "EB36":
                        case "EB35":
                        case "EB74":
                            return "633CSi";
                        case "EB45":
                        case "EB46":
                        case "EB84":
                            return "633CSiA";
                        case "EC74":
                            return "635CSi";
                        case "EC84":
                            return "635CSiA & L6";
                        case "EE14":
                            return "M6";
                        case "EE81":
                            return "M635 Euro";
                        case "EG13":
                            return "850Ci & 850i";
                        case "EG23":
                            return "850CiA & 850iA";
                        case "FF33":
                            return "733i";
                        case "FF34":
                            return "733i";
                        case "FF43":
                            return "733iA";
                        case "FF44":
                            return "733iA";
                        case "FF74":
                            return "733i";
                        case "FF84":
                            return "733iA";
                        case "FG24":
                            return "L7";
                        case "FH74":
                            return "735i";
                        case "FH84":
                            return "735iA";
                        case "GB33":
                            return "735i";
                        case "GB43":
                            return "735iA";
                        case "GC43":
                            return "735iLA";
                        case "GC83":
                            return "750iLA";
                        case "GD43":
                            return "740iA";
                        case "GD83":
                            return "740iLA";
                        case "HC13":
                            return "525i";
                        case "HC23":
                            return "525iA";
                        case "HD13":
                            return "535i";
                        case "HD23":
                            return "535iA";
                        case "HD53":
                            return "525i";
                        case "HD63":
                            return "525iA";
                        case "HD93":
                            return "M5";
                        case "HE13":
                            return "530i";
                        case "HE23":
                            return "530iA";
                        case "HJ63":
                            return "525iTA";
                        case "HK23":
                            return "530iTA";
                    }

                    break;

                case "Mercedes Benz":
                    // Mercedes uses characters four to six, matched against three-digit keys. For
                    // example, a code whose characters four to six are "124" returns the W124
                    // entry.
                    model = _vinCode.Substring(3, 3);
                    switch (model)
                    {
                        case "100":
                            return "600 Pullmann";
                        case "107":
                            return "SL/SLC (R107/C107)";
                        case "116":
                            return "S-Klasse (W116)";
                        case "123":
                            return "200-300 (W123)";
                        case "124":
                            return "200-500/E200-E500 (W124)";
                        case "126":
                            return "S-Klasse (W126)";
                        case "129":
                            return "SL (R129)";
                        case "140":
                            return "S-Klasse (W140)";
                        case "163":
                            return "M-Klasse (W163)";
                        case "164":
                            return "M-Klasse/GL-Klasse (W164)";
                        case "168":
                            return "A-Klasse (W168)";
                        case "169":
                            return "A-Klasse (W169)";
                        case "170":
                            return "SLK (R170)";
                        case "171":
                            return "SLK (R171)";
                        case "199":
                            return "SLR (R199/C199)";
                        case "201":
                            return "190er (W201)";
                        case "202":
                            return "C-Klasse (W202)";
                        case "203":
                            return "C-Klasse (W203)";
                        case "204":
                            return "C-Klasse (W204)";
                        case "208":
                            return "CLK (C208)";
                        case "209":
                            return "CLK (C209)";
                        case "210":
                            return "E-Klasse (W210)";
                        case "211":
                            return "E-Klasse (W211)";
                        case "215":
                            return "CL (C215)";
                        case "216":
                            return "CL (C216)";
                        case "219":
                            return "CLS (C219)";
                        case "220":
                            return "S-Klasse (W220)";
                        case "221":
                            return "S-Klasse (W221)";
                        case "230":
                            return "SL (R230)";
                        case "245":
                            return "B-Klasse (W245)";
                        case "251":
                            return "R-Klasse (W251)";
                        case "414":
                            return "Vaneo (W414)";
                        case "460":
                            return "G-Modell (W460)";
                        case "461":
                            return "G-Modell (W461)";
                        case "463":
                            return "G-Modell (W463)";
                        case "631":
                            return "MB100 (W631)";
                        case "639":
                            return "Viano (W639)";
                    }
                    break;

                case "Mitsubishi":
                    // Mitsubishi reads characters five and six. For example, "U2" returns Lancer
                    // ES / ES Sport, and a key not listed returns empty.
                    model = _vinCode.Substring(4, 2);
                    switch (model)
                    {
                        case "B3":
                            return "Galant ES";
                        case "B4":
                            return "Galant Sport V6";
                        case "B5":
                            return "Galant ES (w/pkg.)";
                        case "B6":
                            return "ES Sport L4";
                        case "B7":
                            return "Galant Ralliart";
                        case "C2":
                            return "Raider LS 2WD";
                        case "K2":
                            return "Eclipse GS";
                        case "K3":
                            return "Eclipse GT";
                        case "K5":
                            return "Eclipse GS (w/pkg.)";
                        case "L2":
                            return "Eclipse Spyder GS";
                        case "L3":
                            return "Eclipse Spyder GT";
                        case "M2":
                            return "Endeavor LS 2WD";
                        case "M3":
                            return "Endeavor XLS 2WD";
                        case "N2":
                            return "Endeavor LS AWD";
                        case "N3":
                            return "Endeavor XLS AWD";
                        case "S2":
                            return "Outlander LS 2WD";
                        case "S3":
                            return "Outlander XLS 2WD (5 seats)";
                        case "S4":
                            return "Outlander XLS 2WD (7 seats)";
                        case "T2":
                            return "Raider LS 4WD";
                        case "T3":
                            return "Outlander XLS 4WD (5 seats)";
                        case "T4":
                            return "Outlander XLS 4WD (7 seats)";
                        case "U1":
                            return "Lancer DE";
                        case "U2":
                            return "Lancer ES / ES Sport";
                        case "U8":
                            return "Lancer GTS";
                        case "V6":
                            return "Lancer RALLIART Edition";
                        case "W5":
                            return "Lancer Evolution MR";
                        case "W8":
                            return "Lancer Evolution GSR";
                        case "X8":
                            return "Lancer Sportback GTS";
                        case "Y8":
                            return "Lancer Sportback Ralliart";

                    }

                    break;
                case "Volkswagen":
                    // Volkswagen tries characters seven to nine first, then seven and eight. For
                    // example, "1J1" returns Golf 4 Limousine, while "1JX" misses both tables
                    // because "1J" has no two-character entry.
                    model = _vinCode.Substring(6, 3);
                    switch (model)
                    {
                        case "1G1":
                            return "Golf 2";
                        case "1G2":
                            return "Jetta 2";
                        case "1H1":
                            return "Golf 3 Limousine";
                        case "1H5":
                            return "Golf 3 Variant";
                        case "1H2":
                            return "Vento";
                        case "1E7":
                            return "Golf 3 Cabrio";
                        case "1J1":
                            return "Golf 4 Limousine";
                        case "1J5":
                            return "Golf 4 Variant";
                        case "1J2":
                            return "Bora Limousine";
                        case "1J6":
                            return "Bora Variant";
                        case "6N1":
                            return "Polo 4";
                        case "6V2":
                            return "Polo 4 Classic";
                        case "6V5":
                            return "Polo 4 Variant";
                        case "68C":
                            return "Polo 2";
                        case "9U7":
                        case "9K9":
                            return "Caddy (Polo Basis)";
                        case "312":
                            return "Passat 3 (35i)";
                        case "315":
                            return "Passat 3 Variant (35i)";
                        case "3A2":
                            return "Passat 3 Facelift";
                        case "3A5":
                            return "Passat 3 Facelift Variant";
                        case "3B2":
                            return "Passat 4";
                        case "3B5":
                            return "Passat 4 Variant";
                        case "6X1":
                            return "Lupo";
                        case "9C1":
                        case "1C1":
                            return "Beetle";
                        case "1JZ":
                            return "Golf IV";
                        default:
                            // Same start position as the three-character key, with the ninth
                            // character dropped.
                            model = _vinCode.Substring(6, 2);
                            switch (model)
                            {
                                case "17":
                                    return "Golf 1";
                                case "16":
                                    return "Jetta 1";
                                case "15":
                                    return "Golf 1 Cabrio";
                                case "14":
                                    return "Caddy (Golf 1 Basis)";
                                case "1C":
                                    return "New Beetle";
                                case "1K":
                                    return "Golf 5";
                                case "19":
                                    return "Jetta 2";
                                case "53":
                                    return "Scirocco 1 + 2";
                                case "50":
                                    return "Corrado";
                                case "6N":
                                    return "Polo 3 6N";
                                case "86":
                                    return "Polo 1 ";
                                case "87":
                                    return "Derby 2";
                                case "80":
                                    return "Polo 2 Facelift (2F)";
                                case "32":
                                    return "Passat";
                                case "33":
                                    return "Passat Variant";
                            }
                            break;
                    }

                    break;
                case "Volvo":
                    // Volvo uses the fifth character alone. For example, 'L' returns 850.
                    model = _vinCode.Substring(4, 1);
                    switch (model)
                    {
                        case "A":
                            return "240";
                        case "B":
                            return "260";
                        case "F":
                            return "740";
                        case "G":
                            return "760";
                        case "H":
                            return "780";
                        case "J":
                            return "940";
                        case "K":
                            return "960";
                        case "L":
                            return "850";
                    }
                    break;

                case "Ford":
                    // Ford uses only the ninth character (index 8). For example, 'D' returns Focus
                    // / Focus C-Max.
                    model = _vinCode.Substring(8, 1);
                    switch (model)
                    {
                        case "A":
                            return "Escord/Orion";
                        case "B":
                            return "Mondeo/Cougar";
                        case "D":
                            return "Focus / Focus C-Max";
                        case "E":
                            return "Puma";
                        case "G":
                            return "Granada / Scorpio";
                        case "J":
                            return "Fiesta / Fusion";
                        case "R":
                            return "Ka / StreetKa / SportKa";
                        case "W":
                            return "Galaxy";
                    }
                    break;
            }

            // Every miss, in an inner or outer switch, ends at this empty string.
            return string.Empty;
        }
        /// <summary>
        /// Decodes the plant.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <returns></returns>
        private string VINGetPlant(string manufacturer)
        {
            // Each manufacturer with a plant table reads the eleventh character (index 10), so
            // those names need a code of at least eleven characters. Other names return empty
            // without indexing the code.
            switch (manufacturer)
            {
                case "Opel":
                    // plant is declared here and used by the later cases through the shared
                    // switch-block scope, as model is in VINGetModel.
                    string plant = _vinCode.Substring(10, 1);
                    switch (plant)
                    {
                        case "1":
                            // For example, an Opel code with '2' as the eleventh character returns
                            // Bochum. The digits and letters here are separate keys, so '6' and
                            // 'C' both return Eisenach.
                            return "Rüsselsheim";
                        case "2":
                            return "Bochum";
                        case "3":
                            return "Azambuja (Portugal)";
                        case "4":
                            return "Zaragoza (Spanien)";
                        case "5":
                            return "Antwerpen (Werk II)";
                        case "6":
                            return "Eisenach";
                        case "7":
                            return "Luton";
                        case "8":
                            return "Ellesmere Port";
                        case "9":
                            return "Uusikaupunki";
                        case "A":
                            return "Azambuja";
                        case "B":
                            return "Bertone, Turin";
                        case "C":
                            return "Eisenach";
                        case "D":
                            return "Doraville";
                        case "E":
                            return "Ellesmere Port";
                        case "H":
                            return "Hellas";
                        case "S":
                            return "Szentgotthard (Ungarn)";
                        case "T":
                            return "Dunstable";
                        case "V":
                            return "Luton";
                        case "X":
                            return "Ellesmere Port";
                        case "Y":
                            return "Luton";
                        case "Z":
                            return "Izmir, TorbaliStellen";
                    }
                    break;

                case "BMW":
                    plant = _vinCode.Substring(10, 1);
                    switch (plant)
                    {
                        // Several letters share each BMW plant. For example, A, F and K all return
                        // München.
                        case "A":
                        case "F":
                        case "K":
                            return "München";
                        case "E":
                        case "J":
                        case "P":
                            return "Regensburg";
                        case "B":
                        case "C":
                        case "D":
                        case "G":
                            return "Dingolfing";
                        case "V":
                            return "Leipzig";
                        case "W":
                            return "Graz";
                        case "L":
                        case "M":
                            return "Spartanburg";
                        case "H":
                        case "N":
                            return "Rosslyn";
                        case "S":
                            return "Shenyang";
                        case "R":
                            return "Toluka (Mexiko)";
                        case "T":
                            return "Oxford";
                        case "U":
                            return "Goodwood";
                        case "X":
                        case "Y":
                        case "Z":
                            return "Berlin";
                    }
                    break;

                case "Audi":
                // Audi and Volkswagen share one section because both labels sit above it. The same
                // character therefore gives the same plant for either name; for example, 'W'
                // returns Wolfsburg.
                case "Volkswagen":
                    plant = _vinCode.Substring(10, 1);
                    switch (plant)
                    {
                        case "A":
                            return "Ingolstadt";
                        case "B":
                            return "Brüssel";
                        case "C":
                            return "Taipeh";
                        case "D":
                            return "Bratislava";
                        case "E":
                            return "Emden";
                        case "F":
                            return "Ipiranga";
                        case "G":
                            return "Graz";
                        case "H":
                            return "Hannover";
                        case "J":
                            return "Jakarta";
                        case "K":
                            return "Karmann";
                        case "M":
                            return "Puebla";
                        case "N":
                            return "Neckarsulm";
                        case "P":
                            return "Mosel";
                        case "R":
                            return "Martorell";
                        case "S":
                            return "Salzgitter";
                        case "T":
                            return "Skoda";
                        case "U":
                            return "Südafrika";
                        case "V":
                            return "Palmela";
                        case "W":
                            return "Wolfsburg";
                        case "X":
                            return "Poznan";
                        case "Y":
                            return "Navarra";
                        case "Z":
                            return "Zuffenhausen";
                        case "1":
                            return "Györ";
                        case "2":
                            return "Changcum";
                        case "4":
                            return "Curitiba";
                        case "9":
                            return "Hino";
                    }
                    break;

                case "Mercedes Benz":
                    plant = _vinCode.Substring(10, 1);
                    switch (plant)
                    {
                        // A, B and C all return Sindelfingen. Letters not listed return empty.
                        case "A":
                        case "B":
                        case "C":
                            return "Sindelfingen";
                        case "F":
                        case "G":
                            return "Bremen";
                        case "J":
                            return "Rastatt";
                        case "R":
                            return "Südafrika";
                        case "T":
                            return "Karamnn";
                    }
                    break;
                case "Mitsubishi":
                    plant = _vinCode.Substring(10, 1);
                    switch (plant)
                    {
                        // Only five letters have Mitsubishi entries.
                        case "E":
                            return "USA";
                        case "J":
                            return "Nagoya";
                        case "S":
                            return "Warren";
                        case "U":
                            return "Mizushima";
                        case "Z":
                            return "Okazaki";
                    }
                    break;

                case "Volvo":
                    plant = _vinCode.Substring(10, 1);
                    switch (plant)
                    {
                        // Volvo keys are mostly digits, and 'A' and '7' share the Uddevalla entry.
                        case "0":
                            return "Schweden (Kalmar)";
                        case "1":
                            return "Schweden (Torslanda)";
                        case "2":
                            return "Belgien";
                        case "3":
                            return "Canada";
                        case "4":
                            return "Thailand";
                        case "5":
                            return "Malaysia";
                        case "6":
                            return "Indonesien";
                        case "A":
                        case "7":
                            return "Schweden (Uddevalla)";
                        case "D":
                            return "Italien";
                    }
                    break;

            }

            // Reached for unlisted characters and for manufacturers without a plant table.
            return string.Empty;
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Maps each character through VINCharVal before comparing. For two characters, each
        /// position is checked against its own bounds, so the range is a rectangle rather than an
        /// alphabetical span. Both bounds must be at least as long as checkValue, or indexing them
        /// throws.
        /// </summary>
        private bool IsInRange(string checkValue, string startValue, string endValue)
        {
            // One character gives a plain inclusive comparison of the mapped values.
            if (checkValue.Length == 1)
            {
                int checkChar = VINCharVal(checkValue[0]);

                int startChar = VINCharVal(startValue[0]);

                int endChar = VINCharVal(endValue[0]);

                // For example, "J" against "J".."J" maps all three values to 9 and returns true,
                // while "K" maps to 10 and returns false.
                if (checkChar >= startChar && checkChar <= endChar)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (checkValue.Length == 2)
            {
                // The first position is tested first and its result is kept in boolFound, because
                // the same variables are reused for the second position.
                int checkChar = VINCharVal(checkValue[0]);
                int startChar = VINCharVal(startValue[0]);
                int endChar = VINCharVal(endValue[0]);
                bool boolFound = false;


                if (checkChar >= startChar && checkChar <= endChar)
                {
                    boolFound = true;
                }
                checkChar = VINCharVal(checkValue[1]);
                startChar = VINCharVal(startValue[1]);
                endChar = VINCharVal(endValue[1]);

                // Both positions must fit. For example, "SP" against "SN".."ST" has S = 18 within
                // 18..18 and P = 15 within 13..19, so it returns true; "TA" against the same
                // bounds fails on the first position.
                if ((checkChar >= startChar && checkChar <= endChar) && boolFound)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Any other length, including zero, returns false, so only one- and two-character
                // values can ever match.
                return false;
            }

        }

        /// <summary>
        /// Maps a character to the value IsInRange compares: A to Z become 0 to 25, '1' to '9'
        /// become 91 to 99, and '0' becomes 100, so digits rank after letters and '0' after '9'.
        /// Any other character returns 0, the same value as 'A'.
        /// </summary>
        private int VINCharVal(char input)
        {
            if (input >= 65 && input <= 90)//everything greater than A and lower than Z
            {
                // For example, 'A' (65) gives 0 and 'Z' (90) gives 25.
                return input - 65;
            }
            else if (input >= 49 && input <= 57)// everything greater than 1 and lower than 9
            {
                // Adding 42 moves '1' (49) to 91 and '9' (57) to 99, leaving a gap above the
                // letter values.
                return input + 42;
            }
            else if (input == 48)
                return 100;
            // Reached for lower-case letters, punctuation and every other character outside the
            // letter and digit ranges.
            return 0;
        }

        #endregion
        /// <summary>
        /// Decode VIN Code as specified
        /// </summary>
        public void DecodeVIN()
        {
            // Region and country need only the first two characters, so they run before the
            // decoders that index further into the code. If a later decoder throws on a short
            // code, the fields already assigned keep their new values.
            _Region = VINGetRegion();
            _Country = VINGetCountry();
            // The model year does its own manufacturer lookup instead of reading _Manufacturer, so
            // its position before that line does not matter.
            _ModelYear = VINGetModelYear();
            // The manufacturer must be stored before the next two lines, which pass it in to
            // choose their tables.
            _Manufacturer = VINGetManufacturer();
            _Model = VINGetModel(_Manufacturer);
            _Plant = VINGetPlant(_Manufacturer);
        }

        /// <summary>
        /// Checks only that the code has exactly 17 characters; no character is inspected. A null
        /// argument throws a NullReferenceException on Length.
        /// </summary>
        public static bool IsValid(string vinCode)
        {
            // For example, a code of 16 or 18 characters returns false, while 17 characters return
            // true whatever they are.
            if (vinCode.Length != 17)
            {
                return false;
            }

            return true;
        }

    }
}
