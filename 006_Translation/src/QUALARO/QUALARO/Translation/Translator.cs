/*
 * Loads gettext .mo catalogs from a folder tree or a zip archive and hands out translators per
 * domain and language. A regex splits each path into a language code and a domain name, and files
 * that parse become Translators wrapping an NGettext Catalog. LoadMoData rebuilds a shared static
 * cache keyed by domain and two-letter code. GetTranslator reads that cache under the same lock,
 * falling back to English and then to Empty. The GenerateTranslator methods build single
 * translators without touching the cache.
 */
namespace QUALARO.Globals.Translation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    using NGettext;

    public class Translator
    {
        /// <summary>
        /// Shared fallback with the Empty domain and an invariant-culture catalog built without any
        /// source; returned wherever a lookup or load fails.
        /// </summary>
        public static readonly Translator Empty;
        /// <summary>
        /// Keys use the two-letter code, so de-DE and de-AT catalogs share one key and the one
        /// loaded last wins.
        /// </summary>
        private static readonly Dictionary<(Domain Domain, string LanguageCode), Translator> LoadedTranslations;
        private static readonly object TranslationsLock;
        private static readonly Regex TranslationFilePattern;

        private readonly Catalog _sourceCatalog;

        static Translator()
        {
            TranslationsLock = new object();
            LoadedTranslations = new Dictionary<(Domain, string), Translator>();
            // Matches paths ending in <lang>/LC_MESSAGES/<domain>.mo or <lang>/<domain>.mo, with
            // either slash and any prefix. For example, locale/de/LC_MESSAGES/qualarodms.mo gives
            // de and qualarodms. The lookbehind stops LC_MESSAGES itself from being read as a
            // language code.
            TranslationFilePattern =
                new Regex(
                    @"^(?:.*[\\/])?(?<languageCode>[^\\/]+)[\\/](?:LC_MESSAGES[\\/](?<domain>[^\\/]+)\.mo|(?<!LC_MESSAGES[\\/])(?<domain>[^\\/]+)\.mo)$",
                    RegexOptions.Compiled);
            Empty = new Translator();
        }

        private Translator()
        {
            this.Domain = Domain.Empty;
            this._sourceCatalog = new Catalog(CultureInfo.InvariantCulture);
        }

        private Translator(CultureInfo cultureInfo, Domain domain, Stream source)
        {
            this.Domain = domain;
            this._sourceCatalog = new Catalog(source, cultureInfo);
        }

        /// <summary>
        /// Two-letter ISO code of the catalog culture, e.g. pt for pt-BR; it forms part of the
        /// cache key.
        /// </summary>
        public string LanguageCode => this._sourceCatalog.CultureInfo.TwoLetterISOLanguageName;

        public CultureInfo CultureInfo => this._sourceCatalog.CultureInfo;

        public Domain Domain { get; }

        /// <summary>
        /// A .zip path that does not exist falls through to the directory check; when false is
        /// returned the cache is left as it was.
        /// </summary>
        public static bool LoadMoData(string sourcePath)
        {
            if (sourcePath.ToLowerInvariant().EndsWith(".zip") && File.Exists(sourcePath))
            {
                using (var fs = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return LoadMoData(fs);
                }
            }

            if (!Directory.Exists(sourcePath))
            {
                return false;
            }

            // Clearing and refilling under the lock keeps GetTranslator from looking up entries
            // while the cache is being rebuilt.
            lock (TranslationsLock)
            {
                LoadedTranslations.Clear();
                foreach (var t in GenerateTranslatorsFromFolder(sourcePath))
                {
                    LoadedTranslations[(t.Domain, t.LanguageCode)] = t;
                }
            }

            return true;
        }

        /// <summary>
        /// The caller's stream is left open; it must stay readable until the loop ends because
        /// GenerateTranslatorsFromZip is lazy.
        /// </summary>
        public static bool LoadMoData(Stream zipFileStream)
        {
            if (zipFileStream == null)
            {
                return false;
            }

            lock (TranslationsLock)
            {
                LoadedTranslations.Clear();
                foreach (var t in GenerateTranslatorsFromZip(zipFileStream))
                {
                    LoadedTranslations[(t.Domain, t.LanguageCode)] = t;
                }
            }

            return true;
        }

        public static Translator GetTranslator(Domain domain)
        {
            return GetTranslator(Thread.CurrentThread.CurrentUICulture, domain);
        }

        public static Translator GetTranslator(string languageName, Domain domain)
        {
            return GetTranslator(new CultureInfo(languageName), domain);
        }

        /// <summary>
        /// A culture such as de-AT is reduced to de before lookup. If that pair is not cached, or
        /// cultureInfo is null, the domain's English entry is used, then Empty.
        /// </summary>
        public static Translator GetTranslator(CultureInfo cultureInfo, Domain domain)
        {
            if (!Enum.IsDefined(typeof(Domain), domain) || domain == Domain.Empty)
            {
                return Empty;
            }

            lock (TranslationsLock)
            {
                if (cultureInfo != null &&
                    LoadedTranslations.TryGetValue((domain, cultureInfo.TwoLetterISOLanguageName),
                        out var translator))
                {
                    return translator;
                }

                return LoadedTranslations.TryGetValue((domain, "en"), out translator) ? translator : Empty;
            }
        }

        /// <summary>
        /// An existing .zip or .mo file is opened and passed on, with sourceIsMoFile taken from the
        /// extension. Any other path is searched as a folder for the first file whose domain and
        /// two-letter language match.
        /// </summary>
        public static Translator GenerateTranslator(CultureInfo cultureInfo, Domain domain, string source)
        {
            if (source.ToLowerInvariant().EndsWith(".zip") || source.ToLowerInvariant().EndsWith(".mo"))
            {
                if (File.Exists(source))
                {
                    using (var fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        return GenerateTranslator(cultureInfo, domain, fs, source.ToLowerInvariant().EndsWith(".mo"));
                    }
                }
            }

            if (!Directory.Exists(source))
            {
                return Empty;
            }

            return GenerateTranslatorsFromFolder(
                       source,
                       (d, c) => d == domain && c?.TwoLetterISOLanguageName == cultureInfo?.TwoLetterISOLanguageName)
                   .FirstOrDefault() ?? Empty;
        }

        public static Translator GenerateTranslator(CultureInfo cultureInfo, Domain domain, Stream source)
        {
            return GenerateTranslator(cultureInfo, domain, source, false);
        }

        public static Translator GenerateTranslator(
            CultureInfo cultureInfo,
            Domain domain,
            Stream source,
            bool sourceIsMoFile)
        {
            // A source that fails to load, such as a malformed .mo or zip, yields Empty instead of
            // throwing.
            try
            {
                return sourceIsMoFile ? new Translator(cultureInfo, domain, source)
                           : GenerateTranslatorFromZip(source, domain, cultureInfo);
            }
            catch
            {
                return Empty;
            }
        }

        /// <summary>
        /// Tries the flat entry &lt;lang&gt;/&lt;lower-case domain&gt;.mo first, e.g.
        /// de/qualarodms.mo for German and QualaroDms. If that entry is absent, it scans every
        /// entry through the path regex, which also finds LC_MESSAGES layouts. leaveOpen keeps the
        /// stream usable for that second scan.
        /// </summary>
        public static Translator GenerateTranslatorFromZip(Stream zipFileStream, Domain domain, CultureInfo cultureInfo)
        {
            if (zipFileStream == null || cultureInfo == null)
            {
                return Empty;
            }

            using (var archive = new ZipArchive(zipFileStream, ZipArchiveMode.Read, true))
            {
                var moPath = $"{cultureInfo.TwoLetterISOLanguageName}/{domain.ToString().ToLower()}.mo";
                ZipArchiveEntry entry = archive.GetEntry(moPath);
                if (entry != null)
                {
                    using (var buffer = new MemoryStream())
                    {
                        // The catalog reads a seekable buffer rewound to the start rather than the
                        // compressed entry stream.
                        entry.Open().CopyTo(buffer);
                        buffer.Seek(0, SeekOrigin.Begin);
                        return new Translator(cultureInfo, domain, buffer);
                    }
                }
            }

            return
                GenerateTranslatorsFromZip(
                    zipFileStream,
                    (d, c) => d == domain && c?.TwoLetterISOLanguageName == cultureInfo.TwoLetterISOLanguageName)
                    .FirstOrDefault() ?? Empty;
        }

        /// <summary>
        /// If formatting throws, e.g. a translation containing {1} with only one parameter given,
        /// the unformatted translation is returned.
        /// </summary>
        public string GetTranslation(string assetId, params object[] formattingParameters)
        {
            try
            {
                return this._sourceCatalog.GetString(assetId, formattingParameters);
            }
            catch (FormatException)
            {
                return this._sourceCatalog.GetString(assetId);
            }
        }

        /// <summary>
        /// Lazy iterator: the archive opens on the first MoveNext and closes when enumeration ends,
        /// so zipFileStream must stay open until then. A null filter accepts every entry that
        /// parses.
        /// </summary>
        private static IEnumerable<Translator> GenerateTranslatorsFromZip(
            Stream zipFileStream,
            Func<Domain, CultureInfo, bool> filter = null)
        {
            if (zipFileStream == null)
            {
                yield break;
            }

            using (var zipArchive = new ZipArchive(zipFileStream, ZipArchiveMode.Read, true))
            {
                foreach (var e in zipArchive.Entries)
                {
                    if (TryParseMoPath(e.FullName, out var domain, out CultureInfo cultureInfo))
                    {
                        if (filter != null && !filter.Invoke(domain, cultureInfo))
                        {
                            continue;
                        }

                        using (var buffer = new MemoryStream())
                        {
                            e.Open().CopyTo(buffer);
                            buffer.Seek(0, SeekOrigin.Begin);
                            // The buffer is disposed when the consumer requests the next item, so
                            // the Translator must not need it after construction.
                            yield return new Translator(cultureInfo, domain, buffer);
                        }
                    }
                }
            }
        }

        private static IEnumerable<Translator> GenerateTranslatorsFromFolder(
            string rootPath,
            Func<Domain, CultureInfo, bool> filter = null)
        {
            if (!Directory.Exists(rootPath))
            {
                yield break;
            }

            // Recursive search; .mo files whose path fails TryParseMoPath are skipped silently.
            foreach (var f in Directory.EnumerateFiles(rootPath, "*.mo", SearchOption.AllDirectories))
            {
                if (TryParseMoPath(f, out var domain, out CultureInfo cultureInfo))
                {
                    if (filter != null && !filter.Invoke(domain, cultureInfo))
                    {
                        continue;
                    }

                    using (var fileStream = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        yield return new Translator(cultureInfo, domain, fileStream);
                    }
                }
            }
        }

        /// <summary>
        /// The out values are preset because every return path must assign them. Returns false for
        /// a non-matching path, a domain name Enum.Parse rejects, the Empty domain, or a culture
        /// name CultureInfo rejects. The domain match ignores case, so qualarodms parses as
        /// QualaroDms.
        /// </summary>
        private static bool TryParseMoPath(string path, out Domain domain, out CultureInfo cultureInfo)
        {
            domain = Domain.QualaroDms;
            cultureInfo = CultureInfo.InvariantCulture;
            Match match = TranslationFilePattern.Match(path);
            if (!match.Success)
            {
                return false;
            }

            try
            {
                domain = (Domain)Enum.Parse(typeof(Domain), match.Groups["domain"].Value, true);
                if (domain == Domain.Empty)
                {
                    return false;
                }

                cultureInfo = new CultureInfo(match.Groups["languageCode"].Value);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
