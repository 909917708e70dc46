/*
 * Parser combinators over an immutable Input, which is a string plus a position. Each parser
 * either returns a value with the Input after it, or fails and hands back the Input it was given.
 * Character, literal-text, quoted-text, number and Y/N parsers are joined by Any, AsPrefixFor,
 * Repeat, First and All. MetaString reads a prefix, a signed object type and then tagged options
 * into a MetaStringOptions. HasValidStructure checks those options, and ToString writes them back.
 * Because failures consume nothing, callers can retry other parsers from the same position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace QUALARO.Globals.Utility {

    #region combinatory parser

    /// <summary>
    /// Parsers depend only on their Input. FirstWithLocation and the MetaString option loop rely on
    /// this when they run a parser again at the same position.
    /// </summary>
    public delegate Parser.Output<T> Parser<T>(Parser.Input input);


    public static class Parser {

        #region reusable combinator

        /// <summary>
        /// Tries each parser on the same input in list order and returns the first success, so
        /// earlier entries win. An empty list always fails.
        /// </summary>
        public static Parser<T> Any<T>(params Parser<T>[] list) {
            return input => {
                foreach (Parser<T> parser in list) {
                    Output<T> result = parser(input);
                    if (result.HasValue) {
                        return result;
                    }
                }
                return input.AsRemainder<T>();
            };
        }

        /// <summary>
        /// Runs before, then runs after on what before left, and drops the value of before. If
        /// either step fails, the original input comes back. Example:
        /// Char("Tt").AsPrefixFor(Natural) on "T12x" gives 12 with "x" left. On "Tx" it fails with
        /// nothing consumed.
        /// </summary>
        public static Parser<T2> AsPrefixFor<T1, T2>(this Parser<T1> before, Parser<T2> after) {
            return input => {
                Output<T1> intermediary = before(input);
                if (!intermediary.HasValue) {
                    return input.AsRemainder<T2>();
                }
                Output<T2> result = after(intermediary.Remainder);
                if (!result.HasValue) {
                    return input.AsRemainder<T2>();
                }
                return result;
            };
        }

        public static Parser<char> Char(char c) {
            return input => {
                Output<char> next = input.Next();
                if (!next.HasValue || next.Value != c) {
                    return input.AsRemainder<char>();
                }
                return new Output<char>(c, next.Remainder);
            };
        }

        /// <summary>
        /// Matches one character found anywhere in possibleChars, so a string such as "Yy" serves
        /// as the set.
        /// </summary>
        public static Parser<char> Char(IEnumerable<char> possibleChars) {
            return input => {
                Output<char> next = input.Next();
                if (!next.HasValue) {
                    return input.AsRemainder<char>();
                }
                foreach (char c in possibleChars) {
                    if (c == next.Value) {
                        return new Output<char>(c, next.Remainder);
                    }
                }
                return input.AsRemainder<char>();
            };

        }

        public static Parser<string> Text(string text) {
            return input => {
                Output<char> nextp = input.Next();
                // Because of this check, the parser fails at end of input even for an empty text.
                // On non-empty input, an empty text succeeds without consuming anything.
                if (!nextp.HasValue) {
                    return input.AsRemainder<string>();
                }
                Input remin = input;
                for (int i = 0; i < text.Length; i++) {
                    if (!nextp.HasValue || nextp.Value != text[i]) {
                        return input.AsRemainder<string>();
                    }
                    remin = nextp.Remainder;
                    nextp = remin.Next();
                }
                return new Output<string>(text, remin);
            };
        }

        /// <summary>
        /// Reads a string enclosed in limit characters. An escape followed by escape or limit
        /// yields that character alone, while an escape before any other character keeps both. With
        /// ' and \: 'a\'b' gives a'b, and 'a\nb' gives a\nb. Without an unescaped closing limit the
        /// whole parse fails, as with 'ab\' where the final quote is escaped.
        /// </summary>
        public static Parser<string> Text(char limit, char escape) {
            return input => {
                Output<char> nextp = input.Next();
                if (!nextp.HasValue || nextp.Value != limit) {
                    return input.AsRemainder<string>();
                }
                StringBuilder builder = new StringBuilder();
                bool escaping = false; // indicates if the last char should be skiped

                Input remin = nextp.Remainder;
                nextp = remin.Next();
                while (nextp.HasValue) {
                    if (!escaping && nextp.Value == escape) { // escaping this char ?
                        escaping = true;
                    } else {
                        if (!escaping && nextp.Value == limit) { // is it our limit char
                            return new Output<string>(builder.ToString(), nextp.Remainder);
                        } else if (escaping && nextp.Value != escape && nextp.Value != limit) { // end of escape, but we hit something else, we should append the escape too
                            builder.Append(escape);
                        }
                        builder.Append(nextp.Value);
                        escaping = false;
                    }

                    remin = nextp.Remainder;
                    nextp = remin.Next();
                }
                return input.AsRemainder<string>();
            };
        }

        #endregion

        /// <summary>
        /// Reads digits greedily into a long so overflow is caught before the cast to int.
        /// "2147483647" parses, while "2147483648" passes int.MaxValue on its last digit and fails
        /// with nothing consumed. No sign is accepted.
        /// </summary>
        public static readonly Parser<int> Natural = input => {
            Output<char> nextp = input.Next();
            if (!nextp.HasValue || !char.IsDigit(nextp.Value)) {
                return input.AsRemainder<int>();
            }
            long result = 0;
            Input remin;
            do {
                result = (result * 10) + (nextp.Value - '0');
                if (result > int.MaxValue) {
                    return input.AsRemainder<int>();
                }
                remin = nextp.Remainder;
                nextp = remin.Next();
            } while (nextp.HasValue && char.IsDigit(nextp.Value));

            return new Output<int>((int)result, remin);
        };

        /// <summary>
        /// Takes an optional '-' or '+' before the digits. Negative values are built by subtracting
        /// each digit, so "-2147483648" reaches int.MinValue without ever holding +2147483648. A
        /// sign with no digit after it fails.
        /// </summary>
        public static readonly Parser<int> Integer = input => {
            Output<char> nextp = input.Next();
            if (!nextp.HasValue) {
                return input.AsRemainder<int>();
            }
            bool neg = nextp.Value == '-';
            if (neg || nextp.Value == '+') {
                nextp = nextp.Remainder.Next();
            }
            if (!nextp.HasValue || !char.IsDigit(nextp.Value)) {
                return input.AsRemainder<int>();
            }
            long result = 0;
            Input remin;
            do {
                if (neg) {
                    result = (result * 10) - (nextp.Value - '0');
                } else {
                    result = (result * 10) + (nextp.Value - '0');
                }
                if ((neg && result < int.MinValue) || (!neg && result > int.MaxValue)) {
                    return input.AsRemainder<int>();
                }
                remin = nextp.Remainder;
                nextp = remin.Next();
            } while (nextp.HasValue && char.IsDigit(nextp.Value));

            return new Output<int>((int)result, remin);
        };

        /// <summary>
        /// Consumes one character: Y or y gives true, N or n gives false, and anything else fails.
        /// </summary>
        public static readonly Parser<bool> Bool = input => {
            Output<char> nextp = Char("Yy").Invoke(input);
            if (nextp.HasValue) {
                return new Output<bool>(true, nextp.Remainder);
            }
            nextp = Char("Nn").Invoke(input);
            if (nextp.HasValue) {
                return new Output<bool>(false, nextp.Remainder);
            }
            return input.AsRemainder<bool>();
        };


        /// <summary>
        /// Quoted text in either charset: ' with \ as escape, or $ with / as escape. These are the
        /// pairs MetaStringOptions.ToString writes.
        /// </summary>
        public static readonly Parser<string> LenientEscapedText =
            Any(Text('\'', '\\'), Text('$', '/'));

        /// <summary>
        /// Each option is a tag letter in either case followed by its value. DocEntry also accepts
        /// '-' and '/' as its tag, so in "X17-5" Integer stops at '-' and DocEntry then reads 5.
        /// </summary>
        public static Parser<int> DocEntry =
            Char("Dd-/").AsPrefixFor(Natural);

        public static Parser<int> ArchiveTypeId =
            Char("Ss").AsPrefixFor(Natural);

        public static Parser<bool> Revision =
            Char("Rr").AsPrefixFor(Bool);

        public static Parser<int> CategoryId =
            Char("Tt").AsPrefixFor(Natural);

        public static Parser<int> QualaroDmsId =
            Char("Ii").AsPrefixFor(Natural);

        public static Parser<string> Reference =
            Char("Ll").AsPrefixFor(LenientEscapedText);

        public static Parser<string> ExternalId =
            Char("Ee").AsPrefixFor(LenientEscapedText);

        public static Parser<bool> ArchivePrintout =
            Char("Aa").AsPrefixFor(Bool);

        public static Parser<int> UserId =
            Char("Uu").AsPrefixFor(Natural);

        public static Parser<int> DocSize =
            Char("Gg").AsPrefixFor(Natural);

        public static Parser<int> BarcodeSequence =
            Char("Bb").AsPrefixFor(Natural);

        /// <summary>
        /// Repeat never fails, so a bare P still yields one PrimaryKeys entry holding an empty
        /// list.
        /// </summary>
        public static Parser<List<string>> PrimaryKeys =
            Char("Pp").AsPrefixFor(Repeat(Parser.LenientEscapedText));

        #region reusable combinator construct

        /// <summary>
        /// Reads prefix, object type, then options. The first listed prefix that matches wins with
        /// no backtracking. With prefixes "Q" then "QA", the input "QA5" takes "Q" and then fails
        /// because 'A' is not an object type. A missing object type fails the whole parse. Once
        /// both are read the parse succeeds, even with no options.
        /// </summary>
        public static Parser<MetaStringOptions> MetaString(List<string> prefixes) {
            return input => {
                Output<string> searchPrefix = Any(prefixes.Select<string, Parser<string>>(Parser.Text).ToArray()).Invoke(input);
                if (!searchPrefix.HasValue) {
                    return input.AsRemainder<MetaStringOptions>();
                }
                MetaStringOptions block = new MetaStringOptions {
                    Prefix = searchPrefix.Value
                };
                Input remainder = searchPrefix.Remainder;
                Output<int> searchObjType = Parser.Integer.Invoke(remainder);
                if (!searchObjType.HasValue) {
                    return input.AsRemainder<MetaStringOptions>();
                }
                block.ObjType = searchObjType.Value;
                remainder = searchObjType.Remainder;
                // start parsing options, we parse until there is nothing left in the group
                while (true) {
                    // Every option is tried at the same position, and Success moves remainder only
                    // when that option matched. Options may repeat and come in any order;
                    // HasValidStructure limits the counts later.
                    if (DocEntry.Invoke(remainder).Success(out int docEntry, ref remainder)) {
                        block.DocEntries.Add(docEntry);
                    } else if (ArchiveTypeId.Invoke(remainder).Success(out int archivId, ref remainder)) {
                        block.ArchivTypeIds.Add(archivId);
                    } else if (Revision.Invoke(remainder).Success(out bool revision, ref remainder)) {
                        block.AreRevision.Add(revision);
                    } else if (CategoryId.Invoke(remainder).Success(out int categoryId, ref remainder)) {
                        block.CategoryIds.Add(categoryId);
                    } else if (QualaroDmsId.Invoke(remainder).Success(out int qualaroDmsId, ref remainder)) {
                        block.QualaroDmsIds.Add(qualaroDmsId);
                    } else if (Reference.Invoke(remainder).Success(out string reference, ref remainder)) {
                        block.References.Add(reference);
                    } else if (ExternalId.Invoke(remainder).Success(out string externalId, ref remainder)) {
                        block.ExternalIds.Add(externalId);
                    } else if (ArchivePrintout.Invoke(remainder).Success(out bool archivePrintout, ref remainder)) {
                        block.AreArchivePrintouts.Add(archivePrintout);
                    } else if (UserId.Invoke(remainder).Success(out int userId, ref remainder)) {
                        block.UserIds.Add(userId);
                    } else if (DocSize.Invoke(remainder).Success(out int documentSize, ref remainder)) {
                        block.DocumentSizes.Add(documentSize);
                    } else if (BarcodeSequence.Invoke(remainder).Success(out int barcodeSequence, ref remainder)) {
                        block.BarcodeSequences.Add(barcodeSequence);
                    } else if (Parser.PrimaryKeys.Invoke(remainder).Success(out List<string> primaryKeysValues, ref remainder)) {
                        block.PrimaryKeys.Add(primaryKeysValues);
                    } else {
                        // Stops at the first character that starts no option and returns that
                        // position as the remainder.
                        break;
                    }
                }
                return new Output<MetaStringOptions>(block, remainder);
            };
        }

        /// <summary>
        /// Tries parser at each position from the input's index through the end of the string,
        /// including the empty rest. Returns the first match with its absolute start in Source and
        /// its length. Example: with prefix "X", "ab X5D3" yields the block, 3 and 4.
        /// </summary>
        public static Parser<(T, int, int)> FirstWithLocation<T>(Parser<T> parser) {
            return input => {
                Input remainder = input;
                Output<char> nextp;
                do {
                    Output<T> result = parser(remainder);
                    if (result.HasValue) {
                        return new Output<(T, int, int)>((result.Value, remainder.Index, result.Remainder.Index - remainder.Index), result.Remainder);
                    }
                    nextp = remainder.Next();
                } while (nextp.Success(out _, ref remainder));
                return input.AsRemainder<(T, int, int)>();
            };
        }



        /// <summary>
        /// Same scan as FirstWithLocation, but returns the parser's own output, so the skipped
        /// characters are simply dropped.
        /// </summary>
        public static Parser<T> First<T>(Parser<T> parser) {
            return input => {
                Input remainder = input;
                Output<char> nextp;
                do {
                    Output<T> result = parser(remainder);
                    if (result.HasValue) {
                        return result;
                    }
                    nextp = remainder.Next();
                } while (nextp.Success(out _, ref remainder));
                return input.AsRemainder<T>();
            };
        }

        /// <summary>
        /// Applies parser repeatedly, each time on the previous remainder, and collects the values.
        /// Always succeeds; if the first attempt fails, it returns an empty list with the input
        /// unchanged.
        /// </summary>
        public static Parser<List<T>> Repeat<T>(Parser<T> parser) {

            return input => {
                List<T> result = new List<T>();
                Input remainder = input;

                Output<T> nextp;
                do {
                    nextp = parser(remainder);
                    if (nextp.HasValue) {
                        result.Add(nextp.Value);
                    }

                } while (nextp.Success(out T _, ref remainder));

                return new Output<List<T>>(result, remainder);
            };
        }

        /// <summary>
        /// Collects every match found by scanning with First, resuming after each one. Always
        /// succeeds, and the remainder follows the last match.
        /// </summary>
        public static Parser<List<T>> All<T>(Parser<T> parser) {
            return input => {
                List<T> result = new List<T>();
                Input remainder = input;

                Output<T> nextp;
                do {
                    nextp = First(parser).Invoke(remainder);
                    if (nextp.HasValue) {
                        result.Add(nextp.Value);
                    }
                } while (nextp.Success(out T _, ref remainder));

                return new Output<List<T>>(result, remainder);
            };
        }

        #endregion



        #region core of the combinator

        // Input "stream" from which we will parse
        public struct Input {
            public readonly string Source;   // could have used an array, we would have gain insanely little
            /// <summary>
            /// Next never moves Index past Source.Length. Advancing always creates a new Input.
            /// </summary>
            public readonly int Index;

            public Input(string source) : this(source, 0) { }

            public Input(string source, int index) {
                Source = source ?? throw new ArgumentNullException(nameof(source));
                if (index < 0) {
                    throw new ArgumentOutOfRangeException($"{nameof(index)} must be at least 0, was {index}");
                }
                Index = index;
            }

            /// <summary>
            /// At or past the end, returns a failure that carries this same Input.
            /// </summary>
            public Output<char> Next() {
                if (Index >= Source.Length) {
                    return new Output<char>(this);
                }
                return new Output<char>(Source[Index], new Input(Source, Index + 1));
            }

            public Output<T> AsRemainder<T>() {
                return new Output<T>(this);
            }

            public override string ToString() {
                return Source.Substring(Index);
            }
        }

        // Parser result: couple of the parsed value along the remainder input we did not treat
        public struct Output<T> {
            /// <summary>
            /// When false, Value is default and Remainder is where the failed parser started.
            /// </summary>
            public readonly bool HasValue;
            public readonly T Value;
            public readonly Input Remainder;

            public Output(T value, Input remainder) {
                Value = value;
                Remainder = remainder;
                HasValue = true;
            }

            public Output(Input remainder) {
                Value = default;
                Remainder = remainder;
                HasValue = false;
            }

            // helper method to facilitate combination of instructions
            public bool Success(out T value, ref Input remainder) {
                // value is always assigned, but remainder is written only on success. This lets an
                // else-if chain try several parsers from one position, and lets a loop advance
                // until the first failure.
                value = Value;
                if (HasValue) {
                    remainder = Remainder;
                }
                return HasValue;
            }

            public override string ToString() {
                if (HasValue) {
                    return $"{Value} ({typeof(T)})";
                }
                return "No value";
            }
        }

        #endregion
    }

    #region wrapping data in objects

    /// <summary>
    /// Holds one list per option tag, because MetaString accepts each tag any number of times. Each
    /// inner list of PrimaryKeys holds the values of one P option.
    /// </summary>
    public class MetaStringOptions {

        public List<int> DocEntries { get; }
        public List<int> CategoryIds { get; }
        public List<int> ArchivTypeIds { get; }
        public List<int> QualaroDmsIds { get; }
        public List<bool> AreRevision { get; }
        public List<string> References { get; }
        public List<string> ExternalIds { get; }
        public List<bool> AreArchivePrintouts { get; }
        public List<int> UserIds { get; }
        public List<int> DocumentSizes { get; }
        public List<int> BarcodeSequences { get; }

        public string Prefix { get; set; }
        public int ObjType { get; set; }

        public List<List<string>> PrimaryKeys { get; }


        public MetaStringOptions() {
            DocEntries = new List<int>();
            CategoryIds = new List<int>();
            ArchivTypeIds = new List<int>();
            QualaroDmsIds = new List<int>();
            AreRevision = new List<bool>();
            References = new List<string>();
            ExternalIds = new List<string>();
            AreArchivePrintouts = new List<bool>();
            UserIds = new List<int>();
            DocumentSizes = new List<int>();
            BarcodeSequences = new List<int>();
            PrimaryKeys = new List<List<string>>();
        }

        /// <summary>
        /// Example: "X5D3I7" fails because DocEntries plus QualaroDmsIds count 2, and "X5D3T1T2"
        /// fails on the repeated T.
        /// </summary>
        public bool HasValidStructure() {
            // none of those can appear multiple times at once
            if (DocEntries.Count + ExternalIds.Count + QualaroDmsIds.Count + PrimaryKeys.Count > 1) {
                return false;
            }
            // those can strictly appear 0 or 1 times
            if (CategoryIds.Count > 1 || ArchivTypeIds.Count > 1 || AreRevision.Count > 1 || References.Count > 1 || AreArchivePrintouts.Count > 1 || UserIds.Count > 1 || DocumentSizes.Count > 1 || BarcodeSequences.Count > 1) {
                return false;
            }
            return true;
        }

        public override string ToString() {
            return ToString(false);
        }

        /// <summary>
        /// Writes options in the fixed order P, D, I, B, E, T, S, L, U, R, A, G with upper-case
        /// tags and Y/N flags; MetaString reads them in any order. alternativeCharset quotes with $
        /// and escapes with / instead.
        /// </summary>
        public string ToString(bool alternativeCharset) {
            string backslash = alternativeCharset ? "/" : "\\";
            string singleQuote = alternativeCharset ? @"$" : "'";
            string escapedBackslash = backslash + backslash;
            string escapedSingleQuote = backslash + singleQuote;

            StringBuilder builder = new StringBuilder();
            builder.Append(Prefix).Append(ObjType);

            foreach (List<string> primaryKeys in PrimaryKeys) {
                builder.Append('P');
                foreach (string value in primaryKeys) {
                    // The escape must be doubled before quotes are escaped, or each inserted
                    // escape would be doubled too. Example: a'b\c becomes 'a\'b\\c', which Text
                    // reads back as a'b\c.
                    builder.Append(singleQuote).Append(value.Replace(backslash, escapedBackslash).Replace(singleQuote, escapedSingleQuote)).Append(singleQuote);
                }
            }
            foreach (int docEntry in DocEntries) {
                builder.Append('D').Append(docEntry);
            }
            foreach (int qualaroId in QualaroDmsIds) {
                builder.Append('I').Append(qualaroId);
            }
            foreach (int barcodeSequence in BarcodeSequences) {
                builder.Append('B').Append(barcodeSequence);
            }
            foreach (string externalId in ExternalIds) {
                builder.Append('E').Append(singleQuote).Append(externalId.Replace(backslash, escapedBackslash).Replace(singleQuote, escapedSingleQuote)).Append(singleQuote);
            }

            foreach (int categoryId in CategoryIds) {
                builder.Append('T').Append(categoryId);
            }
            foreach (int archivTypeId in ArchivTypeIds) {
                builder.Append('S').Append(archivTypeId);
            }
            foreach (string reference in References) {
                builder.Append('L').Append(singleQuote).Append(reference.Replace(backslash, escapedBackslash).Replace(singleQuote, escapedSingleQuote)).Append(singleQuote);
            }
            foreach (int userId in UserIds) {
                builder.Append('U').Append(userId);
            }

            foreach (bool revision in AreRevision) {
                builder.Append('R').Append(revision ? 'Y' : 'N');
            }
            foreach (bool archivePrintout in AreArchivePrintouts) {
                builder.Append('A').Append(archivePrintout ? 'Y' : 'N');
            }

            foreach (int docSize in DocumentSizes) {
                builder.Append('G').Append(docSize);
            }

            return builder.ToString();
        }
    }

    #endregion

    #endregion

}
