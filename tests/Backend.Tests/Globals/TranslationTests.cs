/*
 * Builds a minimal GNU .mo catalog in a temporary folder and checks that Translator loads it,
 * translates and formats known texts, and returns unknown texts unchanged. WriteMo lays out the
 * binary file so that every table offset points at the right string. The test then loads the
 * folder, asks for translators by culture name and domain, and deletes the folder whatever the
 * outcome.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using QUALARO.Globals.Translation;
using Xunit;

namespace Backend.Tests.Globals
{
    // Job 20: translate texts by domain and language.
    public class TranslationTests
    {
        // Writes a GNU .mo catalog: header, original table, translation table, then the strings.
        private static void WriteMo(string path, params (string Id, string Text)[] entries)
        {
            var ids = entries.Select(e => Encoding.UTF8.GetBytes(e.Id)).ToArray();
            var texts = entries.Select(e => Encoding.UTF8.GetBytes(e.Text)).ToArray();
            // Strings start after the 28-byte header and two tables of 8 bytes per entry; for the
            // test's 3 entries, the originals table is at 28, the translations table at 52 and the
            // first string at 76.
            int offset = 28 + entries.Length * 16;
            using var writer = new BinaryWriter(File.Create(path));
            // The literal is a uint, so BinaryWriter writes it as 4 little-endian bytes like the
            // other header fields; the zeros are the revision and, on the next line, an empty hash
            // table.
            writer.Write(0x950412de); writer.Write(0); writer.Write(entries.Length);
            writer.Write(28); writer.Write(28 + entries.Length * 8); writer.Write(0); writer.Write(0);
            foreach (var s in ids.Concat(texts))
            {
                writer.Write(s.Length); writer.Write(offset);
                // Each string is followed by a NUL, hence the +1: "" sits at 76, "Archive" (7
                // bytes) at 77, "{0} files" at 85 and the first translation at 95.
                offset += s.Length + 1;
            }
            foreach (var s in ids.Concat(texts))
            {
                writer.Write(s); writer.Write((byte)0);
            }
        }

        [Fact]
        public void TranslatorTranslatesFromAMoCatalogAndFallsBackToTheText()
        {
            var root = Path.Combine(Path.GetTempPath(), "qualaro-mo-" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(Path.Combine(root, "de", "LC_MESSAGES"));
                WriteMo(Path.Combine(root, "de", "LC_MESSAGES", "qualarodms.mo"),
                    ("", "Content-Type: text/plain; charset=UTF-8\n"), ("Archive", "Archiv"), ("{0} files", "{0} Dateien"));
                Assert.True(Translator.LoadMoData(root));

                var german = Translator.GetTranslator("de-DE", Domain.QualaroDms);
                Assert.Equal("Archiv", german.GetTranslation("Archive"));
                // The argument fills {0} in the translated text, giving "3 Dateien".
                Assert.Equal("3 Dateien", german.GetTranslation("{0} files", 3));
                Assert.Equal("Inbox", german.GetTranslation("Inbox"));

                var french = Translator.GetTranslator("fr", Domain.QualaroDms);
                // No fr folder exists, so the shared empty translator comes back and passes texts
                // through unchanged.
                Assert.Same(Translator.Empty, french);
                Assert.Equal("Archive", french.GetTranslation("Archive"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
