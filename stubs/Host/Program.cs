// Host example: plays Word's part for one add-in and no more (not Word itself). It writes the
// registry values the installers write, makes the Word stand-in (stubs/Office) with a document (text
// from a file, the eEdice template attached, the styles of the `full` style set), starts the add-in's
// ThisAddIn as Word's add-in loader does (ribbon object, GetCustomUI, Ribbon_Load, Startup, the
// document's window activated), runs the ribbon callbacks named on the command line, then prints the
// document: paragraphs with their styles, runs with their character styles, comments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Util;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;

namespace Host
{
    public static class Program
    {
        private static readonly Dictionary<string, string> AddIns = new Dictionary<string, string>
        {
            ["spellchecker"] = "Bradavex.Welrodor.MsWord.AddIn.Spellchecker.ThisAddIn, Bradavex.Welrodor.MsWord.AddIn.Spellchecker",
            ["korektury"] = "Bradavex.Welrodor.MsWord.AddIn.Korektury.ThisAddIn, Bradavex.Welrodor.MsWord.AddIn.Korektury",
            ["eedice2"] = "Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.ThisAddIn, Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2",
        };

        private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        [STAThread]
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Console.WriteLine(MissingWpf((Exception)e.ExceptionObject) != null
                ? $"! a thread stops: {MissingWpf((Exception)e.ExceptionObject).Message} (Mono has no WPF)"
                : $"! a thread stops: {e.ExceptionObject.GetType().Name}: {((Exception)e.ExceptionObject).Message}");
            var steps = args.Skip(1).ToList();
            int textOption = steps.IndexOf("--text");
            string textFile = Path.Combine(Folder, "Edice.txt");
            if (textOption >= 0 && textOption + 1 < steps.Count)
            {
                textFile = steps[textOption + 1];
                steps.RemoveRange(textOption, 2);
            }
            if (args.Length == 0 || !AddIns.ContainsKey(args[0]))
            {
                Console.Error.WriteLine("Host.exe spellchecker|korektury|eedice2 [--text file] [select:start[:end]] [Callback[:id[:tag[:value...]]]]...");
                return 2;
            }

            WriteInstallerRegistryValues();
            var application = new Application();
            var document = application.Documents.Open(Path.GetFullPath(textFile));
            document.set_AttachedTemplate("eEdice.dotx");
            document.CopyStylesFromTemplate(Path.Combine(Folder, "eEdice.full.dotx"));
            Console.WriteLine($"Word opened {document.Name}: {document.Paragraphs.Count} paragraphs, template eEdice.dotx, {document.Styles.Count} styles with eEdice.full.dotx's");

            object addIn, ribbon;
            try
            {
                (addIn, ribbon) = StartAddIn(application, Type.GetType(AddIns[args[0]], true));
                document.Activate();
            }
            catch (Exception e)
            {
                var cause = MissingWpf(e) ?? (e as TargetInvocationException)?.InnerException ?? e;
                Console.WriteLine();
                Console.WriteLine($"{args[0]} stops here: {cause.GetType().Name}: {cause.Message}");
                if (MissingWpf(e) != null)
                    Console.WriteLine("Mono has no WPF: a class that holds WPF types cannot be loaded.");
                return 3;
            }

            foreach (string step in steps)
                Run(ribbon, application, step);
            Print(document);
            // Shutdown is invoked only if the add-in declares it, and only on this path; a run
            // that stops at start returns 3 without it.
            addIn.GetType().GetMethod("Shutdown")?.Invoke(addIn, null);
            return 0;
        }

        /// <summary>Word's add-in loader: the ribbon object first, its XML and onLoad, then Startup.</summary>
        private static (object, object) StartAddIn(Application application, Type type)
        {
            Console.WriteLine($"Starting {type.FullName}");
            object addIn = Activator.CreateInstance(type, application);
            Console.Write("Word asks for the ribbon object (CreateRibbonExtensibilityObject): ");
            var ribbon = (IRibbonExtensibility)type.GetMethod("CreateRibbonExtensibilityObject").Invoke(addIn, null);
            Console.WriteLine(ribbon.GetType().FullName);
            string customUi = ribbon.GetCustomUI("Microsoft.Word.Document");
            Console.WriteLine($"GetCustomUI: {customUi.Length} characters of ribbon XML, onLoad {Attribute(customUi, "onLoad")}");
            // Word calls whichever method the customUI XML's onLoad names, passing its own
            // IRibbonUI; here a method named Ribbon_Load is called whatever onLoad says, and it
            // gets a new RibbonUI object.
            ribbon.GetType().GetMethod("Ribbon_Load").Invoke(ribbon, new object[] { new RibbonUI() });
            Console.WriteLine("Startup, then the document's window is activated");
            type.GetMethod("Startup").Invoke(addIn, null);
            return (addIn, ribbon);
        }

        /// <summary>select:start[:end] selects a span of the active document; any other step names a
        /// ribbon callback, then the control's id and tag and the values the callback takes.</summary>
        private static void Run(object ribbon, Application application, string step)
        {
            string name = step.Split(':')[0];
            if (name == "select")
            {
                var span = step.Split(':').Skip(1).Select(int.Parse).ToArray();
                try
                {
                    application.ActiveDocument.Range(span[0], span.Length > 1 ? span[1] : span[0]).Select();
                    Console.WriteLine($"> select {span[0]}..{(span.Length > 1 ? span[1] : span[0])}: \"{application.Selection.Text}\"");
                }
                catch (COMException e)
                {
                    Console.WriteLine($"> {step} ! {e.Message}");
                }
                return;
            }
            // Word runs a callback when the user acts on the control the XML binds it to; here the
            // step names it, and the first public method of that name whose parameters its values
            // fit is called, even one the XML never binds.
            var method = ribbon.GetType().GetMethods().FirstOrDefault(m => m.Name == name && Arguments(m, step) != null);
            if (method == null)
            {
                Console.WriteLine($"> {step}: no callback {name} takes these values");
                return;
            }
            object[] arguments = Arguments(method, step);
            Console.Write($"> {name}({string.Join(", ", arguments.Select(Show))})");
            try
            {
                object result = method.Invoke(ribbon, arguments);
                Console.WriteLine(method.ReturnType == typeof(void) ? string.Empty : " = " + Show(result));
            }
            catch (TargetInvocationException e) when (MissingWpf(e) != null)
            {
                Console.WriteLine($" ! stops here: {MissingWpf(e).Message} (Mono has no WPF)");
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($" ! {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        /// <summary>The values of the step in the callback's parameter list; null when they do not fit.</summary>
        private static object[] Arguments(MethodInfo method, string step)
        {
            var parameters = method.GetParameters();
            bool withControl = parameters.Length > 0 && parameters[0].ParameterType == typeof(IRibbonControl);
            int values = parameters.Length - (withControl ? 1 : 0);
            var parts = step.Split(new[] { ':' }, 1 + (withControl ? 2 : 0) + values).Skip(1).ToList();
            if (withControl)
            {
                parts.AddRange(Enumerable.Repeat(string.Empty, Math.Max(0, 2 - parts.Count)));
                parts.RemoveRange(0, 2);
            }
            if (parts.Count != values)
                return null;
            var arguments = new List<object>();
            if (withControl)
            {
                // Word fills the IRibbonControl's Id and Tag from the XML; here they are the
                // step's second and third fields, empty when left out, e.g. Toggle:btn:t:true
                // gives Id btn, Tag t and pressed true.
                var control = step.Split(new[] { ':' }, 3 + values);
                arguments.Add(new RibbonControl(control.ElementAtOrDefault(1) ?? string.Empty, control.ElementAtOrDefault(2) ?? string.Empty));
            }
            for (int i = 0; i < values; i++)
            {
                var type = parameters[i + (withControl ? 1 : 0)].ParameterType;
                if (type == typeof(bool) && bool.TryParse(parts[i], out bool pressed))
                    arguments.Add(pressed);
                else if (type == typeof(int) && int.TryParse(parts[i], out int number))
                    arguments.Add(number);
                else if (type == typeof(string))
                    arguments.Add(parts[i]);
                else
                    return null;
            }
            return arguments.ToArray();
        }

        private static void Print(Document document)
        {
            Console.WriteLine($"== {document.Name} (template {((Template)document.get_AttachedTemplate()).Name}; documents open in Word: {document.Application.Documents.Count})");
            int number = 0;
            foreach (Paragraph paragraph in document.Paragraphs)
            {
                var text = new StringBuilder();
                string style = null;
                foreach (Range character in paragraph.Range.Characters)
                {
                    string characterStyle = (character.CharacterStyle as Style)?.NameLocal;
                    if (characterStyle == document.Styles[WdBuiltinStyle.wdStyleDefaultParagraphFont].NameLocal)
                        characterStyle = null;
                    if (characterStyle != style)
                        text.Append(style == null ? string.Empty : "}").Append(characterStyle == null ? string.Empty : "{" + characterStyle + ": ");
                    style = characterStyle;
                    text.Append(character.Text.TrimEnd('\r'));
                }
                text.Append(style == null ? string.Empty : "}");
                Console.WriteLine($"¶{++number} [{((Style)paragraph.get_Style()).NameLocal}] {text}");
            }
            foreach (Comment comment in document.Comments)
                Console.WriteLine($"comment on \"{comment.Scope.Text}\": {comment.Range.Text}");
        }

        /// <summary>What the installers write: the paths of eEdice2's settings files, the session
        /// restorer's executable, and the key and folder of the Old Czech lexicon.</summary>
        private static void WriteInstallerRegistryValues()
        {
            const string eEdiceKey = @"HKEY_CURRENT_USER\Software\Bradavex\eEdice";
            foreach (string name in new[] { "ShortcutProps.xml", "ViewProps.xml", "StaticTexts" })
                Registry.SetValue(eEdiceKey, name, Path.Combine(Folder, "eEdice2", name));
            Registry.SetValue(@"HKEY_CURRENT_USER\" + AppSettings.SESSION_RESTORER_REGISTRY_KEY, AppSettings.SESSION_REGISTRY_VALUE_NAME, Path.Combine(Folder, "SessionRestorer.exe"));
            Registry.CurrentUser.CreateSubKey(AppSettings.LEXICO_REGISTRY_KEY).Dispose();
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\BRADAVEX\Lexicons\OldCzech", "LexiconsFolder", Path.Combine(Folder, "Lexicons"));
        }

        private static Exception MissingWpf(Exception e)
        {
            for (; e != null; e = e.InnerException)
                if ((e is TypeLoadException || e is FileNotFoundException) && e.Message.Contains("Presentation"))
                    return e;
            return null;
        }

        private static string Attribute(string xml, string name)
        {
            int at = xml.IndexOf(name + "=\"", StringComparison.Ordinal);
            return at < 0 ? "(none)" : xml.Substring(at + name.Length + 2).Split('"')[0];
        }

        private static string Show(object value) => value is string s ? "\"" + s + "\"" : value is IRibbonControl c ? $"{c.Id}/{c.Tag}" : value?.ToString() ?? "null";
    }
}
