/*
 * Turns a meta string into typed properties. Parse runs the MetaString parser at the start of the
 * text, or in search mode at the first place it matches. It then checks option counts and copies
 * the first value of each option. The constructor next asks the optional callbacks for primary
 * keys, letting a DMS id or barcode result overwrite one found by document entry. Finally it sets
 * IsQualaroStringValid from the object type, the keys and the DMS id.
 */
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace QUALARO.Globals.Utility {

    public class QualaroMetaString {

        /// <summary>
        /// Caller-supplied lookups. A null delegate or a null result leaves PrimaryKeys as it was,
        /// and the barcode lookup may also replace ObjType.
        /// </summary>
        public delegate string[] GetPrimaryKeysByDocEntry(string docEntry, int objType);
        public delegate string[] GetPrimaryKeysByDmsId(int dmsId, int objType);
        public delegate (string[], int) GetPrimaryKeysByBarcodeSequence(int barcodeSequence, int objType);

        public bool IsQualaroStringValid { get; set; } = false;
        public bool IsRevision { get; private set; } = false;
        public int SapDocEntry { get; private set; }
        public string ExternalId { get; private set; }
        public int ArchivTypeId { get; private set; }
        public int CategoryId { get; private set; }
        public string Reference { get; private set; } = "";
        public int QualaroDmsId { get; private set; }
        public bool IsArchivePrintout { get; private set; } = false;
        public int UserId { get; private set; }
        public string ParsedContent { get; private set; }
        public int DocumentSize { get; private set; }
        public string FoundPrefix { get; private set; }
        public string InputContent { get; }
        public string DocEntry { get; set; } = "";
        public int ObjType { get; set; }
        public int BarcodeSequence { get; private set; }
        public List<string> PrimaryKeys { get; private set; }

        public QualaroMetaString(
            string metaString, List<string> validPrefixes,
            GetPrimaryKeysByDocEntry byDocEntry,
            GetPrimaryKeysByDmsId byDmsId,
            GetPrimaryKeysByBarcodeSequence byBarcode,
            bool search
        ) {

            InputContent = metaString ?? throw new System.ArgumentNullException(nameof(metaString));
            PrimaryKeys = new List<string>(System.Array.Empty<string>());

            if (!Parse(validPrefixes, search)) {
                IsQualaroStringValid = false;
                return;
            }

            // Lookups run in sequence, so a later DMS id or barcode result replaces keys found by
            // document entry.
            if (!Strings.IsNullOrEmpty(DocEntry)) {
                string[] keys = byDocEntry?.Invoke(DocEntry, ObjType);
                if (keys != null) {
                    PrimaryKeys = new List<string>(keys);
                }
            }

            if (QualaroDmsId > 0) {
                string[] keys = byDmsId?.Invoke(QualaroDmsId, ObjType);
                if (keys != null) {
                    PrimaryKeys = new List<string>(keys);
                }
            } else if (BarcodeSequence > 0) {
                (string[] keys, int objType) = byBarcode?.Invoke(BarcodeSequence, ObjType) ?? (null, ObjType);
                // Without a barcode callback, the tuple falls back to null keys and ObjType stays
                // as parsed.
                if (keys != null) {
                    PrimaryKeys = new List<string>(keys);
                    ObjType = objType;
                }
            }

            // A negative object type is valid without keys, and a positive one needs keys or a DMS
            // id. Example: "X5I9" is valid even if the DMS lookup returns null. ObjType 0 fails
            // both tests.
            IsQualaroStringValid = ObjType < 0 || (ObjType > 0 && (PrimaryKeys.Count > 0 || QualaroDmsId > 0));
        }

        /// <summary>
        /// Returns false when nothing matches, when HasValidStructure rejects the counts, or when
        /// neither a barcode nor a non-zero object type was read. ParsedContent is the match itself
        /// in search mode, and otherwise the text from the start up to where options stopped.
        /// </summary>
        private bool Parse(List<string> validPrefixes, bool search) {

            Parser.Input input = new Parser.Input(InputContent);
            MetaStringOptions block;
            if (search) {
                Parser.Output<(MetaStringOptions, int, int)> parsed = Parser.FirstWithLocation(Parser.MetaString(validPrefixes)).Invoke(input);
                if (!parsed.HasValue) {
                    return false;
                }
                block = parsed.Value.Item1;
                ParsedContent = InputContent.Substring(parsed.Value.Item2, parsed.Value.Item3);
            } else {
                Parser.Output<MetaStringOptions> parsed = Parser.MetaString(validPrefixes).Invoke(input);
                if (!parsed.HasValue) {
                    return false;
                }
                block = parsed.Value;
                ParsedContent = InputContent.Substring(0, parsed.Remainder.Index);
            }
            if (!block.HasValidStructure()) {
                return false;
            }

            FoundPrefix = block.Prefix;
            ObjType = block.ObjType;
            // FirstOrDefault gives 0, false or null for an absent option.
            SapDocEntry = block.DocEntries.FirstOrDefault();
            ExternalId = block.ExternalIds.FirstOrDefault();
            BarcodeSequence = block.BarcodeSequences.FirstOrDefault();
            if (block.PrimaryKeys.Count > 0) {
                PrimaryKeys = new List<string>(block.PrimaryKeys.First());
            }

            // DocEntry becomes the numeric entry in invariant-culture form, or else the external
            // id text. It stays empty when neither option was given.
            if (block.DocEntries.Count > 0) {
                DocEntry = SapDocEntry.ToString(CultureInfo.InvariantCulture);
            } else if (block.ExternalIds.Count > 0) {
                DocEntry = ExternalId;
            }

            QualaroDmsId = block.QualaroDmsIds.FirstOrDefault();
            ArchivTypeId = block.ArchivTypeIds.FirstOrDefault();
            IsRevision = block.AreRevision.FirstOrDefault();
            CategoryId = block.CategoryIds.FirstOrDefault();
            Reference = block.References.FirstOrDefault() ?? "";
            IsArchivePrintout = block.AreArchivePrintouts.FirstOrDefault();
            UserId = block.UserIds.FirstOrDefault();
            DocumentSize = block.DocumentSizes.FirstOrDefault();

            return BarcodeSequence != 0 || ObjType != default;
        }
    }
}
