/*
 * Loads syntax-highlighting definitions embedded as assembly resources and hands them to the text
 * editor's highlighting manager. The constructor reads an index resource into a list of modes, and
 * each mode's file is later opened by name through the same resource lookup.
 * RegisterCustomHighlightingSchemas adds one provider instance to the manager.
 */
using System.Reflection;
using System.Xml;
using System.IO;
using ICSharpCode.TextEditor.Document;
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls
{
    public class AppSyntaxModeProvider : ISyntaxModeFileProvider
    {
        private List<SyntaxMode> syntaxModes;

        public ICollection<SyntaxMode> SyntaxModes
        {
            get { return syntaxModes; }
        }

        public AppSyntaxModeProvider()
        {
            // When the index resource is absent, the list is left empty rather than null, so
            // SyntaxModes can still be enumerated.
            Stream s = GetManifestResourceStream("SyntaxModes.xml");
            if (s != null)
                syntaxModes = SyntaxMode.GetSyntaxModes(s);
            else
                syntaxModes = new List<SyntaxMode>(); // empty syntax mode list
        }

        Stream GetManifestResourceStream(string fileName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Resource names are formed from MainForm's namespace plus ".Resources.", so
            // "SyntaxModes.xml" is looked up as that namespace followed by
            // ".Resources.SyntaxModes.xml".
            string ns = typeof(MainForm).Namespace + ".Resources.";
            return assembly.GetManifestResourceStream(ns + fileName);
        }

        public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode)
        {
            Stream s = GetManifestResourceStream(syntaxMode.FileName);
            return new XmlTextReader(s);
        }

        public void UpdateSyntaxModeList()
        {
            // resources don't change during runtime
        }

        static bool highlightingProviderLoaded = false;

        public static void RegisterCustomHighlightingSchemas()
        {
            // The static flag means repeated calls add the provider only once.
            if (highlightingProviderLoaded)
                return;
            HighlightingManager.Manager.AddSyntaxModeFileProvider(new AppSyntaxModeProvider());
            highlightingProviderLoaded = true;
        }
    }
}
