/*
 * Holds the set of keyboard-shortcut commands read from an XML settings file and writes them back
 * to the same path. The constructor loads at once, so a new instance either holds the file's
 * commands or has thrown. LoadData can be called again to drop in-memory edits and reread, and
 * SaveChanges serializes whatever the set holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties.Impl;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts
{
    public class CommandContext : IDataContext
    {
        private readonly string _filePath;
        public ISet<Command> Commands { get; private set; } = new HashSet<Command>();

        public CommandContext(Uri fileUri)
        {
            // Turns the file URI into a local path, decoding escapes such as %20 into spaces.
            _filePath = fileUri.LocalPath;

            Logger.Debug($"Path to 'shortcut props': {_filePath}");
            // A failed load leaves the constructor as a FileLoadException.
            LoadData();
        }
        
        
        /// <summary>
        /// Returns false instead of throwing when writing fails. The error is only logged, so
        /// callers must check the result.
        /// </summary>
        public bool SaveChanges()
        {
            var shortcuts = new Util.SettingsModel.Shortcuts();
            foreach (var command in Commands)
            {
                shortcuts.Commands.Add(command);
            }

            var writer = new PropsWriter<Util.SettingsModel.Shortcuts>();
            
            try
            {
                writer.Write(_filePath, shortcuts, new XmlStreamSerializer<Util.SettingsModel.Shortcuts>());
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }

            return true;
        }

        public void LoadData()
        {
            // Cleared first, so after a failed load the set is empty rather than holding stale
            // entries.
            Commands.Clear();
            var reader = new PropsReader<Util.SettingsModel.Shortcuts>();
            Util.SettingsModel.Shortcuts result = null;

            try
            {
                result = reader.Read(_filePath, new XmlStreamDeserializer<Util.SettingsModel.Shortcuts>());
            }
            catch (Exception e)
            {
                Logger.Error(e);

                var message =
                    "Doplněk se nepodařilo zcela načíst. Pošlete prosím obsah (skrytého) adresáře\n\n%userprofile%\\AppData\\Roaming\\Bradavex\\eEdice\\logs\n\nna adresu podpora@mail.example\n\n(Cestu nemusíte opisovat, celý text lze zkopírovat pomocí Ctrl+C.)";

                MessageBox.Show(message, @"eEdice", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = null;
            }
            
            // Reached both after a read that threw, once the message box is closed, and after a
            // read that returned null, which shows no message.
            if (result == null)
            {
                throw new FileLoadException(_filePath);
            }

            result.Commands.ForEach(command =>
            {
                Commands.Add(command);
            });
        }

        /// <summary>
        /// A static field is set before any constructor runs, so LoadData can log during
        /// construction even though the field is declared below.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public void Dispose()
        {
        }
    }
}
