/*
 * Tests utility helpers that need no database, so the class is outside the shared collection and
 * may run in parallel. The timer tests wait on a ManualResetEventSlim capped at five seconds
 * instead of a fixed sleep. They then sleep briefly so that an unwanted second call would show.
 * The other tests feed fixed inputs and compare exact outputs: string helpers, the meta string
 * parser, array extensions and XML path reads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using QUALARO.Globals.Utility;
using Xunit;

namespace Backend.Tests.Utility
{
    // Jobs 21 and 22: timed triggers, the variable semaphore, strings, parsing, arrays, meta strings, XML.
    public class UtilityTests
    {
        [Fact]
        public void TimedTriggerAccumulatorFiresOnceAfterItsDelay()
        {
            // Counted with Interlocked because the callback runs on a timer thread, not on the
            // test thread.
            int fired = 0;
            using var fireEvent = new ManualResetEventSlim();
            using var accumulator = new TimedTriggerAccumulator(TimeSpan.FromMilliseconds(100), () => { Interlocked.Increment(ref fired); fireEvent.Set(); });
            accumulator.Trigger();
            accumulator.Trigger();
            // Just after two triggers inside the 100 ms delay, nothing has fired yet.
            Assert.Equal(0, fired);
            Assert.True(fireEvent.Wait(TimeSpan.FromSeconds(5)));
            // Twice the delay lets a second firing show up if the two triggers had not been folded
            // into one.
            Thread.Sleep(200);
            Assert.Equal(1, fired);
            // A zero delay is refused when the accumulator is constructed.
            Assert.Throws<ArgumentOutOfRangeException>(() => new TimedTriggerAccumulator(TimeSpan.Zero, () => { }));
        }

        [Fact]
        public void TimedTriggerAccumulatorExtendedHandsOnEveryRequest()
        {
            DateTime[] stamps = null;
            using var fireEvent = new ManualResetEventSlim();
            // The extended callback receives an array of DateTime values, one for each Trigger.
            using var accumulator = new TimedTriggerAccumulatorExtended(TimeSpan.FromMilliseconds(100), s => { stamps = s; fireEvent.Set(); });
            for (int i = 0; i < 6; i++)
                accumulator.Trigger();
            Assert.True(fireEvent.Wait(TimeSpan.FromSeconds(5)));
            // All six triggers fall within one delay and arrive as six stamps in one call.
            Assert.Equal(6, stamps.Length);
        }

        [Fact]
        public void VariableSemaphoreLimitsHoldersAndChangesItsLimit()
        {
            using var semaphore = new VariableSemaphore(2);
            Assert.True(semaphore.Wait(TimeSpan.Zero));
            Assert.True(semaphore.Wait(TimeSpan.Zero));
            // A third holder times out after 50 ms, since the limit is 2.
            Assert.False(semaphore.Wait(TimeSpan.FromMilliseconds(50)));

            // Raising the limit to 3 frees a place at once for a third holder.
            semaphore.Limit = 3;
            Assert.True(semaphore.Wait(TimeSpan.Zero));
            // With a zero timeout, WaitForFullRelease reports false while any holder remains.
            Assert.False(semaphore.WaitForFullRelease(TimeSpan.Zero));

            semaphore.Release();
            semaphore.Release();
            semaphore.Release();
            Assert.True(semaphore.WaitForFullRelease(TimeSpan.Zero));
            // A fourth Release with no holders left throws, and a limit of 0 is refused.
            Assert.Throws<InvalidOperationException>(() => semaphore.Release());
            Assert.Throws<ArgumentOutOfRangeException>(() => semaphore.Limit = 0);
        }

        [Fact]
        public void StringsCutMatchAndQuote()
        {
            Assert.Equal("b", "a[b]c".Between("[", "]"));
            // No markers in the string gives null, not an empty string.
            Assert.Null("abc".Between("[", "]"));
            Assert.Equal(new List<int> { 1, 2, 3 }, Strings.SplitMultiValueStringToIntList("1;2;3", ';'));
            // With trimming on, "OPOR; OPOR ;OPDN; " yields OPOR and OPDN. Entries are trimmed,
            // the duplicate and the empty last entry are dropped, and the order is kept.
            Assert.Equal(new List<string> { "OPOR", "OPDN" }, Strings.SplitMultiValueStringToStringList("OPOR; OPOR ;OPDN; ", ';', true));
            Assert.True("*.pdf".IsWildcardMatch("scan.pdf"));
            // With false, the upper-case pattern "SCAN?.PDF" matches "scan1.pdf", where ? stands
            // for the one character "1".
            Assert.True("SCAN?.PDF".IsWildcardMatch("scan1.pdf", false));
            Assert.False("*.pdf".IsWildcardMatch("scan.tif"));
            // Arguments with a space or a quote are wrapped in quotes, with inner quotes escaped
            // by a backslash. An empty argument becomes "" so that it keeps its place.
            Assert.Equal("a \"b c\" \"d\\\"e\"", Strings.CombineForCli("a", "b c", "d\"e"));
            Assert.Equal("a \"\" b", Strings.CombineForCli("a", "", "b"));
        }

        [Fact]
        public void ParserReadsAMetaStringAndRefusesABadOne()
        {
            var prefixes = new List<string> { "QQ" };
            // Per the assertions, QQ starts the meta part and 13 is the object type, D42 the doc
            // entry, S3 the archive type and T7 the category. L'a\'b' unescapes to the reference
            // a'b, and RY sets the revision flag. Text around the meta part is left out of
            // ParsedContent. The delegate returns the doc entry as the only primary key.
            var meta = new QualaroMetaString("Invoice QQ13D42S3T7L'a\\'b'RY end", prefixes, (docEntry, objType) => new[] { docEntry }, null, null, true);
            Assert.True(meta.IsQualaroStringValid);
            Assert.Equal(13, meta.ObjType);
            Assert.Equal("42", meta.DocEntry);
            Assert.Equal(3, meta.ArchivTypeId);
            Assert.Equal(7, meta.CategoryId);
            Assert.Equal("a'b", meta.Reference);
            Assert.True(meta.IsRevision);
            Assert.Equal("QQ13D42S3T7L'a\\'b'RY", meta.ParsedContent);
            Assert.Equal(new List<string> { "42" }, meta.PrimaryKeys);

            // two doc entries break the structure
            Assert.False(new QualaroMetaString("QQ13D1D2", prefixes, (docEntry, objType) => new[] { docEntry }, null, null, false).IsQualaroStringValid);

            // P'1''x' gives one primary key set of two parts, "1" and "x", and ToString writes the
            // same text back.
            var options = Parser.MetaString(prefixes).Invoke(new Parser.Input("QQ17P'1''x'I5")).Value;
            Assert.Equal(new List<string> { "1", "x" }, options.PrimaryKeys[0]);
            Assert.Equal("QQ17P'1''x'I5", options.ToString());
            // No value is expected for eleven nines, a number above int.MaxValue.
            Assert.False(Parser.Natural.Invoke(new Parser.Input("99999999999")).HasValue);
        }

        [Fact]
        public void ArrayExtensionsInsertRemoveAndFind()
        {
            int[] values = { 1, 2, 5 };
            // Each call returns a new array: values stays {1, 2, 5}, as the later calls on it
            // show. Remove(1, 1) drops the 2, and Extract(1, 2) takes 2 and 5.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, values.Insert(2, 3, 4));
            Assert.Equal(new[] { 1, 5 }, values.Remove(1, 1));
            Assert.Equal(new[] { 2, 5 }, values.Extract(1, 2));
            Assert.Equal(2, values.IndexOf(5));
            Assert.Equal(-1, values.IndexOf(v => v > 9));
        }

        [Fact]
        public void XmlReadsElementsAlongAPath()
        {
            var root = XElement.Parse("<a><b><c x='7'>42</c></b></a>");
            // The trailing "b" is the path walked below the root to reach c, whose text "42" is
            // then parsed.
            Assert.Equal(42, root.GetElementValue("c", int.Parse, false, "b"));
            Assert.Equal(7, root.GetElement("c", "b").GetAttributeValue("x", v => int.Parse(v)));
            // The path joins element names from the root down.
            Assert.Equal("a/b/c", root.GetElement("c", "b").GetPath());
            Assert.False(root.TryGetElement("missing", out _));
            // A missing element yields the given default, -1, instead of throwing.
            Assert.Equal(-1, root.GetElementValue("missing", -1, v => int.Parse(v)));
            // When int.Parse fails on "x", the caller gets an XmlException rather than the
            // parser's own exception.
            Assert.Throws<System.Xml.XmlException>(() => XElement.Parse("<r><a>x</a></r>").GetElementValue("a", v => int.Parse(v)));
        }
    }
}
