/*
 * Turns a menu label name and a file name from the command line into a format, a showFun number
 * and a download flag, then prints what each Fconstant helper answers for that format and the
 * file's extension. Exits with 1 and a usage line unless exactly two arguments are given.
 */
using System;
using System.IO;
using PDF_Convert.bllConvert;

// Prints what Fconstant answers for one menu label name and one file name.
if (args.Length != 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <menu label name> <file name>");
    return 1;
}

Fconstant.GetFunMenuFormat(args[0], out int showFun, out bool ifDownEbook, out Fconstant.FORMAT format);
// Path.GetExtension keeps the leading dot and gives an empty string for a name with no extension.
string fileext = Path.GetExtension(args[1]);
Console.WriteLine("format:        " + format);
Console.WriteLine("showFun:       " + showFun);
Console.WriteLine("ifDownEbook:   " + ifDownEbook);
Console.WriteLine("GetFileFilter: " + Fconstant.GetFileFilter(format));
// Only IsMatched gets the extension upper-cased, because the tests expect it to accept uppercase
// suffixes alone, while ChekFileExt on the next line gets it as typed.
Console.WriteLine("IsMatched:     " + Fconstant.IsMatched(fileext.ToUpperInvariant(), format));
Console.WriteLine("ChekFileExt:   " + Fconstant.ChekFileExt(fileext, format));
Console.WriteLine("GetFunFileExt: " + Fconstant.GetFunFileExt(format, "PDF to", "to", "Image", "PDF Merge", "Ebook to"));
return 0;
