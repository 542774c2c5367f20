/*
 * Reads every *.xml file in one directory into a dictionary of StaticText objects. Each one is
 * keyed by its file name without ".xml", and its file is parsed by element depth into a label,
 * paragraphs and runs. Reading Texts loads the files on first access. Calling LoadData again
 * rereads the directory into the same dictionary instance. SaveChanges writes nothing and returns
 * false, and Dispose releases nothing.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts
{
    public class StaticTextsContext : IDataContext, IDisposable
    {
        readonly DirectoryInfo _filesPath;
        /// <summary>
        /// Null until the first load. Afterwards it is the same dictionary object for the life of
        /// this context.
        /// </summary>
        IDictionary<String, StaticText> _texts { get; set; }

        public IDictionary<String, StaticText> Texts
        {
            get
            {
                // Lazy load: the directory is not touched until the first read of Texts.
                if (_texts == null)
                {
                    LoadData();
                }

                return _texts;
            }
        }
        
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The URI's local path is used, so a file URI with spaces or percent escapes becomes a
        /// usable directory path.
        /// </summary>
        public StaticTextsContext(Uri fileUri) => _filesPath = new DirectoryInfo(fileUri.LocalPath);

        public void Dispose() { }

        public Boolean SaveChanges() => false;

        public void LoadData()
        {
            if (_texts == null)
            {
                _texts = new Dictionary<String, StaticText>();
            }
            else
            {
                // Clearing instead of replacing means a caller that kept a reference to Texts sees
                // the reloaded contents.
                _texts.Clear();
            }
            
            Logger.Debug($"Path to static texts: {_filesPath}");
            // The file list is taken in full before parsing starts. Assignment by indexer means
            // two files with the same Id do not throw; the one enumerated later replaces the
            // earlier one.
            foreach (FileInfo file in _filesPath.EnumerateFiles("*.xml").ToList())
            {
                StaticText staticText = _loadText(file);
                _texts[staticText.Id] = staticText;
            }
        }

        StaticText _loadText(FileInfo textFile)
        {
            // Replace removes every ".xml" in the name, so "intro.xml" gives the Id "intro" and
            // "a.xml.xml" gives "a".
            StaticText staticText = new StaticText {Id = textFile.Name.Replace(".xml", "")};
            using (Stream stream = new FileStream(textFile.FullName, FileMode.Open, FileAccess.Read))
            {
                XmlReader reader = XmlReader.Create(stream);

                StaticTextParagraph paragraph = null;
                StaticTextRun run = null;

                // Depth decides the role of each element: the root (depth 0) gives the label, each
                // child (depth 1) starts a paragraph named by its local name, and each grandchild
                // (depth 2) starts a run in the latest paragraph. Deeper elements create nothing.
                while (reader.Read())
                {
                    if (reader.Depth == 0 && reader.NodeType == XmlNodeType.Element)
                    {
                        // GetAttribute returns null when the attribute is absent, so a root
                        // without label leaves Label null.
                        staticText.Label = reader.GetAttribute("label");
                    }
                    else if (reader.Depth == 1 && reader.NodeType == XmlNodeType.Element)
                    {
                        paragraph = new StaticTextParagraph(reader.LocalName);
                        staticText.Paragraphs.Add(paragraph);
                    }
                    else if (reader.Depth == 2 && reader.NodeType == XmlNodeType.Element)
                    {
                        run = new StaticTextRun(reader.LocalName);
                        // The run's Uri comes from an optional "target" attribute and is null when
                        // there is none.
                        run.Uri = reader.GetAttribute("target");
                        paragraph.Runs.Add(run);
                    }
                    else if (run != null && reader.NodeType == XmlNodeType.Text)
                    {
                        // Only Text nodes are collected; CDATA and whitespace nodes have other
                        // node types and are skipped. Text at any depth goes to the most recently
                        // created run, and text before the first run is dropped.
                        run.Content += reader.Value;
                    }
                }
            }

            return staticText;
        }
    }
}
