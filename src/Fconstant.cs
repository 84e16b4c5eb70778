/*
 * Describes each file function the program offers as one enum member, and maps each member to the
 * input files it accepts, the file-dialog filter text, a display string and a menu label. All
 * methods are static lookups keyed on FORMAT except GetFunMenuFormat, which also checks for the
 * ebook converter on disk and may rewrite the shared split settings. The static fields
 * g_splitsettings, pictureFormat and g_WaterSettings hold process-wide settings for splitting,
 * picture output and watermarking. They start at their default values, so
 * g_splitsettings.split_page_mode begins at 0, which matches none of the named split modes.
 */
using System;
using System.Collections;
using System.IO;

namespace PDF_Convert.bllConvert
{
    /// <summary>
    /// Has no instance state: every member is static or a nested type, so callers reach everything
    /// as Fconstant.Member.
    /// </summary>
    public class Fconstant
    {

        /// <summary>
        /// Member order sets the values, so File2WORD is 0, which is also the fallback
        /// GetFunMenuFormat returns for unknown labels. A new member needs a case in ChekFileExt,
        /// GetFileFilter, IsMatched and GetFunFileExt, or it falls through to their defaults of
        /// false or an empty string.
        /// </summary>
        public enum FORMAT
        {
            File2WORD,
            File2EXCEL,
            File2PPT,
            File2HTML,
            File2TXT,
            File2IMG,
            IMG2PDF,
            DOC2PDF,
            Excel2PDF,
            PPT2PDF,
            PDFSplit,
            PDFMerge,
            PDFCompress,
            PDFDecode,
            PDFGetImg,
            EBOOKpdf,
            EBOOKword,
            EBOOKtxt,
            EBOOKmobi,
            EBOOKepub,
        }




        //判断传入文件的扩展名是否正确
        public static bool ChekFileExt(string fileext, FORMAT format)
        {
            // Two rules apply. For functions that produce a format (File2*, *2PDF, EBOOK*) it
            // returns false when the file already has the target extension and true otherwise. For
            // the PDF tools it does the reverse and returns true only for .pdf. Matching is
            // case-sensitive against lowercase lists that include the dot, so ".DOCX" is not found
            // and yields true for File2WORD.
            switch (format)
            {
                case FORMAT.File2WORD :
                        // Wrapping the extension in commas makes only whole entries match: ".doc"
                        // becomes ",.doc," and is found at index 0, while ".do" becomes ",.do,"
                        // and is not found. A null or empty extension becomes ",," and never
                        // matches.
                        if(",.doc,.docx,".IndexOf("," + fileext + ",") >= 0)
                            {
                                return false;
                            }
                        return true;
                case FORMAT.File2EXCEL:
                        if (",.xls,.xlsx,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.File2PPT:
                        if (",.ppt,.pptx,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.File2HTML :
                        if (",.html,.htm,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.IMG2PDF :
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.File2TXT:
                        if (",.txt,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.File2IMG:
                        if (",.bmp,.pcx,.tiff,.gif,.jpg,.jpeg,.tga,.exif,.fpx,.svg,.psd,.cdr,.pcd,.dxf,.ufo,.eps,.ai,.png,.hdri,.raw,".IndexOf("," + fileext + ",") >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.DOC2PDF:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.PPT2PDF:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.Excel2PDF:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                // From here through PDFGetImg the test is inverted: a .pdf extension returns true
                // and anything else returns false.
                case FORMAT.PDFSplit:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return true;
                        }
                        return false;
                case FORMAT.PDFDecode:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return true;
                        }
                        return false;
                case FORMAT.PDFCompress:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return true;
                        }
                        return false;
                case FORMAT.PDFMerge:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return true;
                        }
                        return false;
                case FORMAT.PDFGetImg:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return true;
                        }
                        return false;
                 // The ebook cases go back to the first rule, each keyed on its own output
                 // extension.
                 case FORMAT.EBOOKpdf:
                        if (",.pdf,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.EBOOKword:
                        if (",.doc,.docx,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.EBOOKtxt:
                        if (",.txt,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.EBOOKmobi:
                        if (",.mobi,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;
                case FORMAT.EBOOKepub:
                        if (",.epub,".IndexOf("," + fileext + ",")  >= 0)
                        {
                            return false;
                        }
                        return true;

            }
            // Reached only for a FORMAT value outside the declared members, such as a cast
            // integer, because every named member returns inside the switch.
            return false;
        }

        /// <summary>
        /// Translates a menu label name into its FORMAT and two flags. showFun stays 0 except for
        /// lblPppt (1), lblOimg (2) and lblPSmerge (3). ifDownEbook becomes true only for the five
        /// lblE* labels, and only when CheckHasFile finds no converter executable.
        /// </summary>
        public static void GetFunMenuFormat(string FuncName,out int showFun, out bool ifDownEbook,out FORMAT format) 
        {
            // Out parameters must be assigned before returning, so these defaults are what an
            // unrecognised name gets: File2WORD, 0 and false.
            showFun = 0;
            ifDownEbook = false;
            format = FORMAT.File2WORD;
            // Names are matched exactly and case-sensitively, so "lblPWord" falls through to the
            // defaults.
            switch (FuncName)
            {
                case "lblPword":
                    format = FORMAT.File2WORD;
                    break;
                case "lblPexcel":
                    format = FORMAT.File2EXCEL;
                    break;
                case  "lblPppt":
                    format = FORMAT.File2PPT;
                    showFun = 1;
                    break;
                case  "lblPhtml":
                    format = FORMAT.File2HTML;
                    break;
                case  "lblPtxt":
                    format = FORMAT.File2TXT;
                    break;
                case  "lblPimg":
                    format = FORMAT.File2IMG;
                    
                    break;
                case "lblOimg":
                    format = FORMAT.IMG2PDF;
                    showFun = 2;
                    break;
                case  "lblOword":
                    format = FORMAT.DOC2PDF;
                    break;
                case  "lblOexcel":
                    format = FORMAT.Excel2PDF;
                    break;
                case  "lblOppt":
                     format = FORMAT.PPT2PDF;
                    break;
                case  "lblPSsplit":
                     // Changes shared state: choosing split turns a previously chosen customize
                     // mode into every-page mode, and customizePages is left as it was but is no
                     // longer selected. Any other mode, including the initial 0, is kept.
                     if (g_splitsettings.split_page_mode == Fconstant.tsplitpagemode.spCustomize)
                     {
                         g_splitsettings.split_page_mode = Fconstant.tsplitpagemode.spEveryPage;
                     }
                     format = FORMAT.PDFSplit;
                    break;
                case  "lblPSmerge":
                     format = FORMAT.PDFMerge;
                     showFun = 3;
                    break;
                case  "lblPScompress":
                    format = FORMAT.PDFCompress;
                    break;
                case  "lblPSdecode":
                    format = FORMAT.PDFDecode;
                    break;
                case  "lblPSgetimg":
                     format = FORMAT.PDFGetImg;
                    break;
                case "lblEpdf":
                    // CheckHasFile touches the file system each time one of the ebook labels is
                    // chosen.
                    if (!CheckHasFile()) ifDownEbook = true;
                    format = FORMAT.EBOOKpdf;
                    break;
                case  "lblEword":
                     if (!CheckHasFile()) ifDownEbook = true;
                    format = FORMAT.EBOOKword;
                    break;
                case  "lblEtxt":
                     if (!CheckHasFile()) ifDownEbook = true;
                     format = FORMAT.EBOOKtxt;
                    break;
                case  "lblEmobi":
                     if (!CheckHasFile()) ifDownEbook = true;
                    format = FORMAT.EBOOKmobi;
                    break;
                case  "lblEepub":
                     if (!CheckHasFile()) ifDownEbook = true;
                    format = FORMAT.EBOOKepub;
                    break;
            }
        }
        /// <summary>
        /// Returns filter text with a label before the pipe and semicolon-separated patterns after
        /// it. Each accepted set is the same as in IsMatched, so a file picked with this filter
        /// also passes IsMatched once its extension is upper-cased. For example, DOC2PDF yields
        /// "Word(*.doc,*.docx)|*.doc;*.docx".
        /// </summary>
        public static string GetFileFilter(FORMAT format)
        {
            // Stays empty for a value outside the listed members.
            string tempStr = "";
            if(format==FORMAT.File2WORD){
                tempStr = "Any(*.pdf,*.xls,*.xlsx,*.ppt,*.pptx)|*.pdf;*.xls;*.xlsx;*.ppt;*.pptx;";
            }else if(format==FORMAT.File2EXCEL){
                tempStr = "Any(*.pdf,*.ppt,*.pptx,*.doc,*.docx)|*.pdf;*.ppt;*.pptx;*.doc;*.docx";
            }else if(format==FORMAT.File2PPT){
                tempStr = "Any(*.pdf,*.xls,*.xlsx,*.doc,*.docx)|*.pdf;*.xls;*.xlsx;*.doc;*.docx";
            }else if(format==FORMAT.File2HTML){
                tempStr = "Any(*.pdf,*.ppt,*.pptx,*.doc,*.docx,*.xls,*.xlsx)|*.pdf;*.ppt;*.pptx;*.doc;*.docx;*.xls;*.xlsx";
            }else if(format==FORMAT.File2TXT){
                tempStr = "Any(*.pdf,*.ppt,*.pptx,*.doc,*.docx,*.xls,*.xlsx)|*.pdf;*.ppt;*.pptx;*.doc;*.docx;*.xls;*.xlsx";
            }else if(format==FORMAT.File2IMG){
                tempStr = "Any(*.pdf,*.ppt,*.pptx,*.doc,*.docx,*.xls,*.xlsx)|*.pdf;*.ppt;*.pptx;*.doc;*.docx;*.xls;*.xlsx";
            }else if(format==FORMAT.IMG2PDF){
                tempStr = "Picture(*.jpg,*.jpeg,*.gif,*.bmp,*.png,*.tif,*.tiff)|*.jpg;*.jpeg;*.gif;*.bmp;*.png;*.tif;*.tiff";
            }else if(format==FORMAT.DOC2PDF){
                tempStr = "Word(*.doc,*.docx)|*.doc;*.docx";
            }else if(format==FORMAT.Excel2PDF){
                tempStr = "Excel(*.xls,*.xlsx)|*.xls;*.xlsx";
            }else if(format==FORMAT.PPT2PDF){
                tempStr = "PowerPoint(*.ppt,*.pptx)|*.ppt;*.pptx";
            }else if(format==FORMAT.PDFSplit){
                tempStr = "PDF(*.pdf)|*.pdf";
            }else if(format==FORMAT.PDFMerge){
                tempStr = "PDF(*.pdf)|*.pdf";
            }else if(format==FORMAT.PDFCompress){
                tempStr = "PDF(*.pdf)|*.pdf";
            }else if(format==FORMAT.PDFDecode){
                tempStr = "PDF(*.pdf)|*.pdf";
            }else if(format==FORMAT.PDFGetImg){
                tempStr = "PDF(*.pdf)|*.pdf";
            }else if(format==FORMAT.EBOOKpdf){
                tempStr = "Ebook(*.mobi,*.epub)|*.mobi;*.epub";
            }else if(format==FORMAT.EBOOKword){
                tempStr = "Ebook(*.mobi,*.epub)|*.mobi;*.epub";
            }else if(format==FORMAT.EBOOKtxt){
                tempStr = "Ebook(*.mobi,*.epub)|*.mobi;*.epub";
            }else if(format==FORMAT.EBOOKmobi){
                tempStr = "Ebook(*.epub)|*.epub";
            }else if(format==FORMAT.EBOOKepub){
                tempStr = "Ebook(*.mobi)|*.mobi";
            }
            return tempStr;
        }

        /// <summary>
        /// Tests whether a suffix is a valid input for the function. Unlike ChekFileExt it lists
        /// the source types: File2WORD accepts .PDF, .XLS, .XLSX, .PPT and .PPTX but not .DOC.
        /// Comparisons are exact against uppercase suffixes with the dot, so ".pdf" gives false
        /// unless the caller upper-cases it first.
        /// </summary>
        public static bool IsMatched(string suffix,FORMAT format)
        {
            bool isMatch = false;
            switch (format)
            {
                case FORMAT.File2WORD:
                    if (suffix == ".PDF" || suffix == ".XLS" || suffix == ".XLSX" || suffix == ".PPT" || suffix == ".PPTX")
                        isMatch = true;
                    break;
                case FORMAT.File2EXCEL:
                    if (suffix == ".PDF" || suffix == ".DOC" || suffix == ".DOCX" || suffix == ".PPT" || suffix == ".PPTX")
                        isMatch = true;
                    break;
                case FORMAT.File2PPT:
                    if (suffix == ".PDF" || suffix == ".DOC" || suffix == ".DOCX" || suffix == ".XLS" || suffix == ".XLSX")
                        isMatch = true;
                    break;
                // These three formats share one list through case fall-through, so changing it
                // changes all three.
                case FORMAT.File2HTML:
                case FORMAT.File2TXT:
                case FORMAT.File2IMG:
                    if (suffix == ".PDF" || suffix == ".DOC" || suffix == ".DOCX" || suffix == ".PPT" || suffix == ".PPTX" || suffix == ".XLS" || suffix == ".XLSX")
                        isMatch = true;
                    break;
                case FORMAT.IMG2PDF:
                    if (suffix == ".JPG" || suffix == ".JPEG" || suffix == ".GIF" || suffix == ".BMP" || suffix == ".PNG" || suffix == ".TIF" || suffix == ".TIFF")
                        isMatch = true;
                    break;
                case FORMAT.DOC2PDF:
                    if (suffix == ".DOC" || suffix == ".DOCX")
                        isMatch = true;
                    break;
                case FORMAT.Excel2PDF:
                    if (suffix == ".XLS" || suffix == ".XLSX")
                        isMatch = true;
                    break;
                case FORMAT.PPT2PDF:
                    if (suffix == ".PPT" || suffix == ".PPTX")
                        isMatch = true;
                    break;
                case FORMAT.PDFSplit:
                    if (suffix == ".PDF")
                        isMatch = true;
                    break;
                case FORMAT.PDFDecode:
                    if (suffix == ".PDF")
                        isMatch = true;
                    break;
                case FORMAT.PDFMerge:
                    if (suffix == ".PDF")
                        isMatch = true;
                    break;
                case FORMAT.PDFCompress:
                    if (suffix == ".PDF")
                        isMatch = true;
                    break;
                case FORMAT.PDFGetImg:
                    if (suffix == ".PDF")
                        isMatch = true;
                    break;
                case FORMAT.EBOOKpdf:
                    if (suffix == ".MOBI" || suffix == ".EPUB")
                        isMatch = true;
                    break;
                case FORMAT.EBOOKword:
                    if (suffix == ".MOBI" || suffix == ".EPUB")
                        isMatch = true;
                    break;
                
                case FORMAT.EBOOKtxt:
                    if (suffix == ".MOBI" || suffix == ".EPUB")
                        isMatch = true;
                    break;
                // Mobi output accepts only EPUB input and epub output only MOBI, so a book is
                // never converted to its own format.
                case FORMAT.EBOOKmobi:
                    if (  suffix == ".EPUB")
                        isMatch = true;
                    break;
                case FORMAT.EBOOKepub:
                    if ( suffix == ".MOBI")
                        isMatch = true;
                    break;
            }
            // Formats without a case, and a null suffix, leave the result false.
            return isMatch;
        }

        /// <summary>
        /// Builds a display string by joining the given strings with a fixed word for each
        /// function. Which arguments are used depends on the format: sOld1 for most File2* outputs,
        /// sOld2 in the middle of the *2PDF and PDF tool texts, sOld3 for pictures, sOld4 alone for
        /// merge, and sOld5 for ebooks. For example, DOC2PDF with sOld2 "x" gives "Word x PDF".
        /// Unused arguments are ignored.
        /// </summary>
        public static string GetFunFileExt(FORMAT format, string sOld1, string sOld2, string sOld3, string sOld4,string sOld5)
        {
            string tempFileEx = "";
            switch (format)
            {
                case FORMAT.File2WORD:
                    tempFileEx = sOld1 + " Word";
                    break;
                case FORMAT.File2EXCEL:
                    tempFileEx = sOld1 + " EXCEL";
                    break;
                case FORMAT.File2PPT:
                    tempFileEx = sOld1 + " PPT";
                    break;
                case FORMAT.File2HTML:
                    tempFileEx = sOld1 + " HTML";
                    break;
                case FORMAT.IMG2PDF:
                    // sOld3 comes before sOld2, and there is no space between them.
                    tempFileEx = sOld3 + sOld2 + " PDF";
                    break;
                case FORMAT.File2TXT:
                    tempFileEx = sOld1 + " TXT";
                    break;
                case FORMAT.File2IMG:
                    // Joined without any separator, so any spacing must already be inside sOld1 or
                    // sOld3.
                    tempFileEx = sOld1 + sOld3;
                    break;
                case FORMAT.DOC2PDF:
                    tempFileEx = "Word " + sOld2 + " PDF";
                    break;
                case FORMAT.PPT2PDF:
                    tempFileEx = "PPT " + sOld2 + " PDF";
                    break;
                case FORMAT.PDFSplit:
                    tempFileEx = "PDF Split " + sOld2 + " PDF";
                    break;
                case FORMAT.PDFDecode:
                    tempFileEx = "PDF Decode " + sOld2 + " PDF";
                    break;
                case FORMAT.PDFMerge:
                    // Merge returns sOld4 unchanged, with no fixed word added.
                    tempFileEx = sOld4;
                    break;
                case FORMAT.PDFCompress:
                    tempFileEx = "PDF Compress " + sOld2 + " PDF";
                    break;
                case FORMAT.Excel2PDF:
                    tempFileEx = "Excel " + sOld2 + " PDF";
                    break;
                case FORMAT.PDFGetImg:
                    tempFileEx = "PDF Get " + sOld2 + " IMG";
                    break;
                case FORMAT.EBOOKpdf:
                    tempFileEx = sOld5 + " PDF";
                    break;
                case FORMAT.EBOOKword:
                    tempFileEx = sOld5 + " WORD";
                    break;
                case FORMAT.EBOOKtxt:
                    tempFileEx = sOld5 + " TXT";
                    break;
                case FORMAT.EBOOKmobi:
                    tempFileEx = sOld5 + " MOBI";
                    break;
                case FORMAT.EBOOKepub:
                    tempFileEx = sOld5 + " EPUB";
                    break;
            }
            // Stays empty for a value with no case.
            return tempFileEx;
        }

        /// <summary>
        /// Reports whether the external ebook converter exists at a fixed absolute path on drive C.
        /// Any exception during the check is returned as false, so a missing file and a failed
        /// check look the same to callers.
        /// </summary>
        public static bool CheckHasFile()
        {
            try
            {
                // The path is hard-coded, so a converter installed anywhere else counts as absent.
                string filepath = "C:\\Calibre2\\ebook-convert.exe";
                if(File.Exists(filepath)) return true;
                return false ;
            }
            catch
            {
                return false;
            }
        }

        #region PDF拆分的设置
        /// <summary>
        /// Split options read from g_splitsettings. split_page_interval is only meaningful in the
        /// every-X-pages mode, and customizePages only when the mode is spCustomize.
        /// </summary>
        public struct tsplitsettings
        {
            public tsplitpagemode split_page_mode;//PDF拆分模式（自定义、每X页（或拆分偶数页）、（或拆分奇数页）、每页）
            public int split_page_interval;//PDF拆分的“每X页“中X的值
            public ArrayList customizePages;//在PDF拆分模式=tsplitpagemode.spCustomize时，自定义拆分界面看到的pages列表
        }

        /// <summary>
        /// Values start at 1, so the zero default of a fresh tsplitsettings matches no member, and
        /// a switch over this enum needs a default branch.
        /// </summary>
        public enum tsplitpagemode : int
        {
            spEveryPage = 1,
            spOddPage = 2,
            spEvenPage = 3,
            spCustomize = 4,
            spSpecifyInterval = 5,
        }

        /// <summary>
        /// Index pair and sub-list for one entry of the customize list. The ArrayList starts null
        /// in a default value and must be created before items are added.
        /// </summary>
        public struct tpagesitem
        {
            public int startIndex;//自定义PDF拆分界面pages列表中，item的起始Index
            public int endIndex;//自定义PDF拆分界面pages列表中，item的结束Index
            public ArrayList subPages;//自定义PDF拆分界面pages列表中，item的中各个子item（1,2,5-10,18）
        }

        /// <summary>
        /// Shared by the whole process and changed by GetFunMenuFormat. Because it is a struct,
        /// copying it to a local and changing the copy leaves this field unchanged, though both
        /// copies point to the same customizePages list.
        /// </summary>
        public static tsplitsettings g_splitsettings;
        #endregion

        #region PDF转换（fgexe2）
        /// <summary>
        /// Member order sets the values starting at 0, so the first member is also the default.
        /// </summary>
        public enum picFormat
        {
            picFormatBMP,
            picFormatEMF,
            picFormatGIF,
            picFormatJPG,
            picFormatPNG,
            picFormatTIF,
            picFormatWMF
        };
        /// <summary>
        /// Starts as picFormatBMP, the zero member, until something assigns it.
        /// </summary>
        public static picFormat pictureFormat;
        #endregion

        #region pdf文件加水印
        /// <summary>
        /// A value-type record; copies are independent except for the strings they reference.
        /// </summary>
        public struct tWaterSettings
        {
            public int int_mode; //水印类型，1=文本水印；2=图片水印
            public string textStamp; //文本水印内容
            public string imageStamp; //图片路径
        }
        /// <summary>
        /// Shared static settings that start with int_mode 0, which is neither watermark type, and
        /// with both strings null until set.
        /// </summary>
        public static tWaterSettings g_WaterSettings;
        #endregion
    }
}
