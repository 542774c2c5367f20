/*
 * Starts a helper executable with no window and sends it document paths on its redirected standard
 * input, in UTF-8, one double-quoted path per line. A final END line closes the list. Execute must
 * come first: it starts the process, creates the writer and sends the paths of all documents open
 * in Word. AddDocumentToRestore appends more paths through the same writer. Finish writes END,
 * then closes the writer and disposes the process object. The started flag gates Finish, while the
 * finished flag only triggers warnings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using NLog;
using Microsoft.Office.Interop.Word;
using Process = System.Diagnostics.Process;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Service.Implementation
{
    public class SessionRestoreService : ISessionRestoreService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created once in the constructor, so a second Execute reuses this same Process object.
        /// </summary>
        private Process m_process;
        private bool m_finished;
        private bool m_started;

        private StreamWriter m_utf8Writer;

        /// <summary>
        /// True once Execute has started the helper; Finish then sends it END.
        /// </summary>
        public bool Started => m_started;

        public SessionRestoreService()
        {
            OnInit();
        }

        private void OnInit()
        {
            m_process = new Process();
        }

        public void Execute(Application application, FileInfo executable)
        {
            // A call after Finish is only logged as a warning and is not rejected.
            if (m_finished) Logger.Warn("SessionRestorer service was already finished.");

            var processStartInfo = new ProcessStartInfo
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardInput = true,
                FileName = executable.FullName
            };
            try
            {
                m_process.StartInfo = processStartInfo;
            }
            catch (ArgumentNullException e)
            {
                Logger.Error(e.ToString);
            }
            var processStarted = false;
            
            try
            {
                processStarted = m_process.Start();
                m_started = processStarted;
            }
            catch (ObjectDisposedException e)
            {
                Logger.Error(e.ToString);
            }
            catch (InvalidOperationException e)
            {
                Logger.Error(e.ToString);
            }
            catch (Win32Exception e)
            {
                Logger.Error(e.ToString);
            }

            // A failed start returns before the writer is created. AddDocumentToRestore therefore
            // depends on a successful Execute, and Finish does nothing because m_started stays
            // false.
            if (!processStarted)
            {
                Logger.Error(string.Format("SessionRestore process wasnt started (Maybe it was reused.). {0}", processStartInfo.ToString()));
                return;
            }
            // Wraps the raw base stream so each path is written as UTF-8, whatever encoding the
            // redirected input would use by default.
            m_utf8Writer = new StreamWriter(m_process.StandardInput.BaseStream, Encoding.UTF8);
            foreach (Document document in application.Documents)
            {
                // For example, a document at C:\Docs\a b.docx is sent as the line "C:\Docs\a
                // b.docx", quotes included, so spaces in the path stay inside one entry.
                m_utf8Writer.WriteLine(string.Format("\"{0}\"", document.FullName));
            }
        }

        public void AddDocumentToRestore(string documentPath)
        {
            if (m_finished) Logger.Warn("SessionRestorer service was already finished.");
            m_utf8Writer.WriteLine(string.Format("\"{0}\"", documentPath));
        }

        public void Finish()
        {
            // Without a started process no writer exists, so this returns early and leaves
            // m_finished false.
            if (!m_started)
                return;
            m_utf8Writer.WriteLine("END");
            m_utf8Writer.Close();
            m_utf8Writer.Dispose();
            m_process.Dispose();
            m_finished = true;
        }
    }
}
