/*
 * Pins down Fconstant's behaviour through xUnit tests in three groups: menu labels mapping to
 * formats, file-type checks and output labels. The menu tests also cover side effects on the
 * shared split settings and on finding the ebook converter file relative to the current directory.
 * The file-type tests treat each format's filter string as the list of accepted extensions and
 * require IsMatched to agree with it exactly. Formats outside the enum are expected to fall
 * through to false or empty results.
 */
using System;
using System.IO;
using System.Linq;
using PDF_Convert.bllConvert;
using Xunit;
using FORMAT = PDF_Convert.bllConvert.Fconstant.FORMAT;

namespace PDF_Convert.Tests
{
    // GetFunMenuFormat and CheckHasFile read process-wide state (g_splitsettings and the current
    // directory), so every test of them stays in this one class and none runs in parallel.
    public class MenuChoiceTests
    {
        /// <summary>
        /// A label that matches no case falls back to File2WORD with showFun 0, and none of these
        /// labels asks for the ebook download.
        /// </summary>
        [Theory]
        [InlineData("lblPexcel", FORMAT.File2EXCEL, 0)]
        [InlineData("lblPppt", FORMAT.File2PPT, 1)]
        [InlineData("lblOimg", FORMAT.IMG2PDF, 2)]
        [InlineData("lblPSmerge", FORMAT.PDFMerge, 3)]
        [InlineData("no such label", FORMAT.File2WORD, 0)]
        public void MenuLabelPicksFormatAndShowFun(string label, FORMAT expected, int expectedShowFun)
        {
            Fconstant.GetFunMenuFormat(label, out int showFun, out bool ifDownEbook, out FORMAT format);
            Assert.Equal(expected, format);
            Assert.Equal(expectedShowFun, showFun);
            Assert.False(ifDownEbook);
        }

        [Fact]
        public void SplitResetsOnlyCustomizeMode()
        {
            // Only spCustomize is reset to spEveryPage when the split label is chosen; the second
            // half shows that spOddPage survives the same call.
            Fconstant.g_splitsettings.split_page_mode = Fconstant.tsplitpagemode.spCustomize;
            Fconstant.GetFunMenuFormat("lblPSsplit", out _, out _, out FORMAT format);
            Assert.Equal(FORMAT.PDFSplit, format);
            Assert.Equal(Fconstant.tsplitpagemode.spEveryPage, Fconstant.g_splitsettings.split_page_mode);

            Fconstant.g_splitsettings.split_page_mode = Fconstant.tsplitpagemode.spOddPage;
            Fconstant.GetFunMenuFormat("lblPSsplit", out _, out _, out _);
            Assert.Equal(Fconstant.tsplitpagemode.spOddPage, Fconstant.g_splitsettings.split_page_mode);
        }

        [Fact]
        public void EbookLabelAsksForDownloadWhileConverterIsMissing()
        {
            // This relies on the converter file not existing under the current directory, which
            // the next test's finally block restores; with the file absent, an ebook label sets
            // ifDownEbook.
            Assert.False(Fconstant.CheckHasFile());
            Fconstant.GetFunMenuFormat("lblEword", out _, out bool ifDownEbook, out FORMAT format);
            Assert.Equal(FORMAT.EBOOKword, format);
            Assert.True(ifDownEbook);
        }

        [Fact]
        public void ConverterFoundAtItsFixedPath()
        {
            string old = Directory.GetCurrentDirectory();
            // A fresh temporary directory becomes the current one, so the relative file written
            // below exists only there.
            string dir = Directory.CreateTempSubdirectory().FullName;
            try
            {
                Directory.SetCurrentDirectory(dir);
                // Off Windows the fixed path is one relative file name.
                File.WriteAllText("C:\\Calibre2\\ebook-convert.exe", "");
                Assert.True(Fconstant.CheckHasFile());
                Fconstant.GetFunMenuFormat("lblEepub", out _, out bool ifDownEbook, out FORMAT format);
                Assert.Equal(FORMAT.EBOOKepub, format);
                Assert.False(ifDownEbook);
            }
            finally
            {
                // The directory is restored before the delete, because a process cannot leave its
                // current directory pointing at a removed folder and later tests expect the
                // converter file to be absent.
                Directory.SetCurrentDirectory(old);
                Directory.Delete(dir, true);
            }
        }
    }

    public class FileTypeTests
    {
        /// <summary>
        /// Takes the part after the first '|', splits it on ';' and strips '*' before upper-casing;
        /// "Word(*.doc,*.docx)|*.doc;*.docx" gives ".DOC" and ".DOCX".
        /// </summary>
        private static string[] Patterns(FORMAT format) =>
            Fconstant.GetFileFilter(format).Split('|')[1]
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.TrimStart('*').ToUpperInvariant()).ToArray();

        [Fact]
        public void FileFilterListsExactlyWhatIsMatchedTakes()
        {
            var formats = Enum.GetValues<FORMAT>();
            // The union of every format's patterns is the candidate set that IsMatched is probed
            // with.
            var every = formats.SelectMany(Patterns).Distinct().ToArray();
            foreach (FORMAT format in formats)
            {
                var listed = Patterns(format);
                Assert.NotEmpty(listed);
                // For each format, IsMatched must accept every pattern it lists and reject every
                // other candidate, so the filter text and the matcher cannot drift apart.
                Assert.Equal(listed.OrderBy(x => x),
                    every.Where(s => Fconstant.IsMatched(s, format)).OrderBy(x => x));
            }
            Assert.Equal("Word(*.doc,*.docx)|*.doc;*.docx", Fconstant.GetFileFilter(FORMAT.DOC2PDF));
        }

        [Fact]
        public void IsMatchedTakesOnlyUppercaseSuffix()
        {
            // Matching is case-sensitive, and empty or null input is rejected rather than thrown
            // on.
            Assert.True(Fconstant.IsMatched(".DOCX", FORMAT.File2EXCEL));
            Assert.False(Fconstant.IsMatched(".docx", FORMAT.File2EXCEL));
            Assert.False(Fconstant.IsMatched("", FORMAT.File2EXCEL));
            Assert.False(Fconstant.IsMatched(null, FORMAT.File2EXCEL));
        }

        [Fact]
        public void ConvertToRefusesItsOwnTargetType()
        {
            Assert.False(Fconstant.ChekFileExt(".docx", FORMAT.File2WORD));
            Assert.True(Fconstant.ChekFileExt(".pdf", FORMAT.File2WORD));
        }

        [Fact]
        public void PdfToolTakesOnlyPdf()
        {
            Assert.True(Fconstant.ChekFileExt(".pdf", FORMAT.PDFSplit));
            Assert.False(Fconstant.ChekFileExt(".docx", FORMAT.PDFSplit));
        }

        [Fact]
        public void ExtensionLookupIsWholeEntryAndCaseSensitive()
        {
            // For a conversion to Word, only an exact lowercase entry is refused, so a prefix,
            // empty, null or uppercase extension passes. A PDF tool wants ".pdf" exactly, so
            // ".PDF" fails.
            Assert.True(Fconstant.ChekFileExt(".do", FORMAT.File2WORD));
            Assert.True(Fconstant.ChekFileExt("", FORMAT.File2WORD));
            Assert.True(Fconstant.ChekFileExt(null, FORMAT.File2WORD));
            Assert.True(Fconstant.ChekFileExt(".DOC", FORMAT.File2WORD));
            Assert.False(Fconstant.ChekFileExt(".PDF", FORMAT.PDFMerge));
        }

        [Fact]
        public void FormatWithNoCaseGetsNothing()
        {
            // 99 is outside the declared enum values, so every helper reaches no case and returns
            // false or an empty string.
            var unknown = (FORMAT)99;
            Assert.False(Fconstant.ChekFileExt(".pdf", unknown));
            Assert.False(Fconstant.IsMatched(".PDF", unknown));
            Assert.Equal("", Fconstant.GetFileFilter(unknown));
            Assert.Equal("", Fconstant.GetFunFileExt(unknown, "1", "2", "3", "4", "5"));
        }
    }

    public class OutputLabelTests
    {
        /// <summary>
        /// Each case joins the numbered pieces differently: File2IMG gives "13", the first and
        /// third pieces with no space, and IMG2PDF gives "32 PDF".
        /// </summary>
        [Theory]
        [InlineData(FORMAT.File2WORD, "1 Word")]
        [InlineData(FORMAT.File2IMG, "13")]
        [InlineData(FORMAT.IMG2PDF, "32 PDF")]
        [InlineData(FORMAT.DOC2PDF, "Word 2 PDF")]
        [InlineData(FORMAT.PDFGetImg, "PDF Get 2 IMG")]
        [InlineData(FORMAT.PDFMerge, "4")]
        [InlineData(FORMAT.EBOOKword, "5 WORD")]
        public void LabelUsesItsCasePieces(FORMAT format, string expected)
        {
            Assert.Equal(expected, Fconstant.GetFunFileExt(format, "1", "2", "3", "4", "5"));
        }
    }
}
