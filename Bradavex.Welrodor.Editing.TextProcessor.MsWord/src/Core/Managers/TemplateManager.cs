/*
 * Copies a template embedded as a manifest resource of a named assembly into a fresh temporary
 * file, and later deletes that file. LoadResources must run first to set FileName; FreeResources
 * then removes the file, logging rather than throwing if it cannot.
 */
using System;
using System.IO;
using System.Reflection;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers
{
    public class TemplateManager : ResourceManagerBase
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private string m_fileName;

        public TemplateManager(string assemblyName, string resourceName)
        {
            AssemblyName = assemblyName;
            ResourceName = resourceName;
        }


        // Извлекаем шаблон во временный файл.
        public void LoadResources()
        {
            // GetTempFileName creates an empty file with a unique name, which File.Create below
            // overwrites.
            m_fileName = System.IO.Path.GetTempFileName();
            // The reflection-only context lets the resources be read without running the
            // assembly's code.
            Assembly assembly = Assembly.ReflectionOnlyLoad(AssemblyName);
            // For example, assembly "A.B" and resource "T.dot" give "A.B.T.dot".
            string fullNameResource = AssemblyName + "." + ResourceName;
            using (Stream input = assembly.GetManifestResourceStream(fullNameResource))
            {
                using (Stream output = File.Create(m_fileName))
                {
                    TemplateManager.CopyStream(input, output);
                }
            }
        }


        #region === Свойства класса ===
        // Имя временного шаблона.
        public string FileName
        {
            get { return m_fileName; }
            private set { m_fileName = value; }
        }
        #endregion


        public static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            byte[] buffer = new byte[8192];
            int bytesRead;
            // A zero return from Read marks the end of input, so a 20000-byte stream is written as
            // 8192, 8192 and 3616 bytes.
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }
        // Освобождаем ресурсы.
        public void FreeResources()
        {
            // Before LoadResources, FileName is null and File.Exists returns false, so nothing is
            // deleted.
            if (File.Exists(FileName))
            {
                try { File.Delete(FileName); }
                catch (Exception)
                {
                    TemplateManager.Logger.Error("The file \"" + FileName + "\" cannot be deleted.");
                }
            }
        }
    }
}
