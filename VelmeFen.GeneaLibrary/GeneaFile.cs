/*
 * Reads and writes a line-oriented text file of parameters, where each line holds a name, a
 * separator character and a value, or else a row of hex data or separator-joined fields. GeneaFile
 * wraps one FileStream, which OpenFile or CreateFile must set before any read or write. Reads and
 * writes both advance a shared LineNumber on every '\n'. Reads go byte by byte through
 * _ReadNextLine, and ReadNextParameter splits each line at the first separator into a
 * GeneaFileItem tagged with where its line began. GeneaFilePosition snapshots the stream offset
 * and the line count, so callers can rewind, as ReadNextParameter(expectedParamName) does on a
 * mismatch and SkipToLine does by restarting.
 */
using System;
using System.IO;
using System.Linq;

using VelmeFen.DeviceIOLibrary;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDataException :  System.Exception {
        public GeneaDataException(string message) :
        base(message) {}
        public GeneaDataException(string message, Exception innerException) :
        base(message, innerException) {}
    }
    internal sealed class GeneaFilePosition {
        public long Position { get; private set; }
        public int LineNumber { get; private set; }
        public GeneaFilePosition(long position, int lineNumber) {
            Position = position;
            LineNumber = lineNumber;
        }
    }
    internal sealed class GeneaFileItem {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
        public GeneaFilePosition FilePosition { get; set; }
        public GeneaFileItem(string paramName, string paramValue, GeneaFilePosition filePosition) {
            ParamName = paramName;
            ParamValue = paramValue;
            FilePosition = filePosition;
        }
        /// <summary>
        /// Case-insensitive, so an item named "Title" matches "TITLE".
        /// </summary>
        public bool IsParam(string paramName) { return string.Compare(ParamName, paramName, true) == 0;}
    }
    internal sealed class GeneaFile : IDisposable {
        private FileStream _fileIO;
        private readonly char _separator;
        private readonly bool _trimTrailingSeparators;
        public int LineNumber { get; private set; }
        public string FormattedLineNumber {
            get {
                return Path.GetFileName(_fileIO.Name) + "(" + LineNumber.ToString() + ")";
            }
        }
        public GeneaFilePosition FilePosition {
            get {
                return new GeneaFilePosition(_fileIO.Position, LineNumber);
            }
            set {
                if (value != null) {
                    _fileIO.Position = value.Position;
                    LineNumber = value.LineNumber;
                }
                else {
                    ResetFilePosition();
                }
            }
        }
        public long FileLength { get { return _fileIO.Length; } }
        public bool IsOpen { get { return (_fileIO != null); } }

        private readonly char[] EOLN_CHARS = new char[] { '\r', '\n' };
        private readonly char[] WHITESPACE_CHARS = new char[] { ' ', '\t', '\0' };
    
        // constructor
        public GeneaFile(char keywordSeparator, bool trimTrailingSeparators) {
            _separator = keywordSeparator;
            _trimTrailingSeparators = trimTrailingSeparators;
            LineNumber = 0;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The finalizer passes false, so Close runs only from Dispose, and a finalized object
        /// leaves its stream alone.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing) {
                Close();
            }
        }
        ~GeneaFile() {
            Dispose(false);
        }
        // file read operations
        public void OpenFile(string filePath) {
            // FileMode.Open throws if the file is missing; the line count restarts for the new
            // stream.
            _fileIO = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 10 * 1024, FileOptions.SequentialScan);
            LineNumber = 0;
        }
        public void CreateFile(string filePath, bool overwrite) {
            if (overwrite && File.Exists(filePath)) {
                File.Delete(filePath);
            }
            // CreateNew throws if the file exists, so without overwrite an existing file is an
            // error.
            _fileIO = new FileStream(filePath, FileMode.CreateNew);
            LineNumber = 0;
        }
        public void ResetFilePosition() {
            if (_fileIO != null) _fileIO.Position = 0;
            LineNumber = 0;
        }
        public void Close() {
            // A second Close finds the stream null and does nothing.
            if (_fileIO != null) {
                _fileIO.Close();
                _fileIO.Dispose();
                _fileIO = null;
                LineNumber = 0;
            }
        }
        /// <summary>
        /// With minValueChars 0 the line comes back without its line ending and leading whitespace;
        /// otherwise the ending is kept so continuation lines join with their breaks. With
        /// separator ':' the line "Name: Ann \r\n" gives name "Name" and value " Ann": the leading
        /// space stays and the trailing one is cut.
        /// </summary>
        public GeneaFileItem ReadNextParameter(int minValueChars = 0) {
            GeneaFilePosition filePos;
            string line = _ReadNextLine(minValueChars == 0, out filePos);
            if (line.Length == 0) {
                return null;
            }
            int iColon = line.IndexOf(_separator);
            if (iColon < 0)
            {
                // A line with no separator becomes a name with an empty value.
                return new GeneaFileItem(line.Trim(WHITESPACE_CHARS), "", filePos);
            }
            string paramName = line.Substring(0, iColon);
            string paramValue = line.Substring(iColon + 1);
            if (_trimTrailingSeparators) {
                paramValue = _TrimSeparators(paramValue);
            }
            if (minValueChars > 0) {
                // Continuation lines are appended until the value, less the line ending kept on
                // its last line (or cut with trailing separators), reaches minValueChars.
                while (paramValue.TrimEnd(EOLN_CHARS).Length < minValueChars) {
                    GeneaFilePosition positionDummy;
                    // Continuation lines only extend the value; the item keeps the position of its
                    // first line.
                    line = _ReadNextLine(false, out positionDummy);
                    if (line.Length == 0) {
                        break;
                    }
                    paramValue += line;
                }
                paramValue = paramValue.TrimEnd(EOLN_CHARS);
            }
            return new GeneaFileItem(paramName.Trim(), paramValue.TrimEnd(WHITESPACE_CHARS), filePos);
        }
        /// <summary>
        /// Cuts the value at the first separator outside double quotes, drops the quote marks and
        /// keeps a doubled "" as one quote. With separator ',' the value "a,b",, becomes a,b.
        /// </summary>
        private string _TrimSeparators(string value) {
            string trimmed = "";
            bool inQuote = false;
            for (int i = 0; i < value.Length; i++) {
                char c = value[i];
                if (c == '"') {
                    if (i < value.Length - 1 && value[i + 1] == '"') {
                        // doubled "" is equivalent to single "
                        trimmed += "\"";
                        i++;
                    }
                    else {
                        inQuote = !inQuote;
                    }
                }
                else {
                    if (c == _separator && !inQuote) {
                        return trimmed;
                    }
                    trimmed += c.ToString();
                }
            }
            return trimmed;
        }

        public GeneaFileItem ReadNextParameter(string expectedParamName, int minValueChars = 0) {
            // The position is saved so that a missing or wrong parameter leaves the stream where
            // it was, letting the caller try another read; reaching end of file also throws.
            GeneaFilePosition nextPos = this.FilePosition;
            GeneaFileItem nextItem = ReadNextParameter(minValueChars);
            if ((nextItem == null) || !nextItem.IsParam(expectedParamName)) {
                this.FilePosition = nextPos;
                throw new GeneaFileException( "Expected the following parameter to be " + expectedParamName);
            }
            else {
                return nextItem;
            }
        }

        /// <summary>
        /// Items read before the match are discarded; at end of file this returns null and leaves
        /// the stream at the end.
        /// </summary>
        public GeneaFileItem SkipToParameter(string paramName) {
            GeneaFileItem item;
            do {
                item = ReadNextParameter();
                if (item == null) {
                    return null;
                }
            } while (!item.IsParam(paramName));
            return item;
        }

        /// <summary>
        /// A target line at or behind the current one forces a restart from the start of the file. If
        /// lineNo is blank or past the end, this returns null at end of file.
        /// </summary>
        public GeneaFileItem SkipToLine(int lineNo) {
            // Line numbers count every '\n', blank lines included, so they match the file's own
            // lines.
            if (this.LineNumber >= lineNo) {
                this.FilePosition = null;
            }
            GeneaFileItem item = null;
            do {
                item = ReadNextParameter();
            }
            while (item != null && item.FilePosition.LineNumber != lineNo);
            return item;
        }

        public GeneaFilePosition WriteToLine(int lineNo) {
            if (this.LineNumber >= lineNo) {
                return null;
            }
            while (this.LineNumber + 1 < lineNo) {
                _WriteLine("");   // write blank line
            }
            return this.FilePosition;
        }

        public byte[] ReadHexData() {
            GeneaFilePosition filePos;
            // The line ending is kept here and cut just before conversion, so a blank line yields
            // the conversion of an empty string.
            string line = _ReadNextLine(false, out filePos);
            return line.TrimEnd(EOLN_CHARS).ToByteArrayFromHex();
        }

        public string[] ReadLineData() {
            GeneaFilePosition filePos;
            // At end of file the line is empty before splitting.
            string line = _ReadNextLine(true, out filePos);
            return line.SplitTrim(_separator.ToString());
        }
        /// <summary>
        /// Each byte becomes one char with no multibyte decoding. Only '\n' ends a line, so a file
        /// with bare '\r' endings reads as one line. Text after the last '\n' comes back untrimmed.
        /// </summary>
        private string _ReadNextLine(bool trimEOLN, out GeneaFilePosition position) {
            string line = "";
            // The position names the line about to be read, one past the lines counted so far.
            position = new GeneaFilePosition(_fileIO.Position, LineNumber + 1);
            while (true) {
                int b = _fileIO.ReadByte();
                if (b < 0) break;   // EOF
                line += Convert.ToChar(b).ToString() ;
                if (b == '\n') {
                    LineNumber++;
                    if (trimEOLN) {
                        line = line.TrimEnd(EOLN_CHARS).TrimStart();
                    }
                    if (_trimTrailingSeparators) {
                        line = line.TrimEnd(_separator);
                    }
                    // A line can only be empty here when trimEOLN removed its ending, so blank
                    // lines are skipped only in that mode. Without trimEOLN a blank line returns
                    // as "\r\n".
                    if (line.Length > 0) {
                        break;
                    }
                    else {
                        // The start is moved past each skipped blank line, so it points at the
                        // line actually returned.
                        position = new GeneaFilePosition(_fileIO.Position, LineNumber + 1);
                    }
                }
            }
            return line;
        }

        // file write operations
        public void WriteHeader(string headerName, bool sectionBreak) {
            // A section break is one blank line before the header.
            if (sectionBreak) {
                _WriteLine("");
            }
            _WriteLine(headerName);
        }

        public void WriteParameter(string paramName, string paramValue, int minValueChars = 0) {
            string outLine = paramName + _separator.ToString();
            if (minValueChars > 0) {
                // Padding with spaces to minValueChars lets a reader using the same count take the
                // whole value from one line, and its whitespace trim drops the padding. For
                // example, "Ann" padded to 8 is written as "Name:Ann" followed by five spaces.
                outLine += paramValue.PadRight(minValueChars, ' ');
            }
            else {
                outLine += paramValue;
            }
            _WriteLine(outLine);
        }

        public void WriteHexData(byte[] data) {
            // A null array writes a blank line.
            string outLine = (data != null ? data.ToHexString("") : "");
            _WriteLine(outLine);
        }

        public void WriteData(params string[] data) {
            string outLine = null;
            foreach(var item in data) {
                // Every item but the first is preceded by a separator, empty ones included.
                if (outLine != null) {
                    outLine += _separator.ToString();
                }
                outLine += item;
            }
            // With no items outLine stays null, and concatenation writes just the line ending. The
            // items ("a", "", "b") with ',' give "a,,b".
            _WriteLine(outLine);
        }
        private void _WriteLine(string outLine) {
            string newLine = outLine + "\r\n";
            byte[] bytes = newLine.ToByteArray();
            _fileIO.Write(bytes, 0, bytes.Length);
            // A value with embedded line breaks raises the count by more than one, matching how
            // reads count lines.
            int lineNoInc = newLine.Count(c => c == '\n');
            LineNumber += lineNoInc;
        }
    }
}
