/*
 * Starts the external tool ReCalcPackagePrice.exe from this assembly's folder on a background task
 * and raises Completed when it ends. The constructor copies native strings and ids into fields,
 * and TaskMethod turns them into the tool's command line. The tool's standard output is read line
 * by line through OnOutputDataReceived while the task waits for the process to exit. StringToTchar
 * copies a managed string back into a caller-supplied native buffer as ANSI text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using System.IO;
using System.Diagnostics;

namespace RPController
{
    partial class RpCtrl : IDisposable
    {
        #region Paramaters
        public IntPtr m_Hwnd;
        private unsafe sbyte* DATA_IDENTIFIER;
        private string m_DbPath;
        private int m_RegionalId;
        private byte m_TypeId;
        private int m_CategoryId;
        private int m_NameId;
        private int m_ShapeId;
        private string m_fileName;
        #endregion
        #region Constructor
        /// <summary>
        /// Both pointers are read as null-terminated 8-bit strings and copied into managed strings,
        /// so the caller's buffers need not outlive the constructor.
        /// </summary>
        public unsafe RpCtrl(sbyte* dbPath, int regionalId, byte typeId, int categoryId, int nameId
                               , int shapeId, sbyte* fileName)
        {
            m_RegionalId = regionalId;
            m_TypeId = typeId;
            m_CategoryId = categoryId;
            m_NameId = nameId;
            m_ShapeId = shapeId;

            m_DbPath = new string(dbPath);
            m_fileName = new string(fileName);
        }
        #endregion

        #region Methods
        private void LoadProc()
        {
        }

        private void OnCompleted()
        {
            Completed?.Invoke(this, EventArgs.Empty);
        }
        #endregion



        public void Run()
        {
            // Returns at once; the caller learns of the end only through Completed, which is
            // raised on the pool thread.
            Task.Factory.StartNew(TaskMethod);
        }

        #region AddIn module;

        public string GetModulePath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        private void TaskMethod()
        {
            using (var p = new Process())
            {
                var reading = false;
                try
                {
                    var exePath = Path.Combine(GetModulePath(), "ReCalcPackagePrice.exe");
                    // For example regionalId 3 and typeId 1 give "-r 3 -t 1"; both paths are
                    // escaped and wrapped in quotes so spaces and quotes stay in one argument.
                    var opt = string.Format("-db \"{0}\" -r {1} -t {2} -c {3} -n {4} -s {5} -f \"{6}\"", EscapeArgument(m_DbPath),
                        m_RegionalId, m_TypeId, m_CategoryId, m_NameId, m_ShapeId, EscapeArgument(m_fileName));

                    p.StartInfo.FileName = exePath;
                    p.StartInfo.Arguments = opt;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.OutputDataReceived += OnOutputDataReceived;
                    if (p.Start())
                    {
                        p.BeginOutputReadLine();
                        reading = true;
                        // After BeginOutputReadLine, the parameterless WaitForExit also waits for
                        // the redirected output to be drained, so every line has been handled
                        // before Completed fires.
                        p.WaitForExit();
                    }
                }
                finally
                {
                    // Output reading was never begun when the tool is missing or fails to start.
                    // Completed is raised then too, with Result null, so the host stops waiting.
                    if (reading)
                        p.CancelOutputRead();
                    OnCompleted();
                }
            }
        }

        /// <summary>
        /// Follows the Windows quoting rules: backslashes count only when they precede a quote, so
        /// they are buffered until the next character decides how many to write.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (value == null) return string.Empty;

            var sb = new StringBuilder();
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Each pending backslash is doubled and one more is added so the quote is
                    // taken literally, e.g. a\" becomes a\\\".
                    sb.Append('\\', backslashes * 2 + 1);
                    sb.Append('"');
                }
                else
                {
                    sb.Append('\\', backslashes);
                    sb.Append(c);
                }
                backslashes = 0;
            }
            // Trailing backslashes are doubled because the caller adds a closing quote; C:\dir\
            // becomes C:\dir\\ and the quote still ends the argument.
            sb.Append('\\', backslashes * 2);
            return sb.ToString();
        }

        private unsafe void StringToTchar(string src, sbyte* rslt)
        {
            IntPtr hglobalAnsi = IntPtr.Zero;

            try
            {
                hglobalAnsi = Marshal.StringToHGlobalAnsi(src);

                var start = (sbyte*)hglobalAnsi.ToPointer();
                var end = start;
                while (*end != 0) ++end;
                // The length is found by scanning to the terminator that StringToHGlobalAnsi
                // writes, and one is added so strcpy_s copies that terminator too.
                var length = (int)(end - start);
                Module1.strcpy_s(rslt, (uint)(length + 1), start);
            }
            finally
            {
                Marshal.FreeHGlobal(hglobalAnsi);
            }
        }
        #endregion
        #region Dispose Pattern

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
