/*
 * Gives the text editor's highlighting manager syntax definitions stored as embedded resources.
 * The constructor reads the index resource SyntaxModes.xml once into syntaxModes, or uses an empty
 * list if that resource is absent. GetSyntaxModeFile opens the resource named by each mode's
 * FileName under the same prefix. RegisterCustomHighlightingSchemas adds one provider to the
 * shared manager, and a static flag makes repeated calls add nothing.
 */
using System.Collections.Generic;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using System.IO;
using System.Reflection;
using System.Xml;

namespace BrameVel.WinFormGui.Controls
{
    public class AppSyntaxModeProvider : ISyntaxModeFileProvider
    {
        #region ISyntaxModeFileProvider members

        public ICollection<SyntaxMode> SyntaxModes
        {
            get 
            { 
                return syntaxModes;
            }
        }

        List<SyntaxMode> syntaxModes = null;

        public AppSyntaxModeProvider()
        {
            Stream resourceStream = GetManifestResourceStream("SyntaxModes.xml");
            if (resourceStream != null)
                syntaxModes = SyntaxMode.GetSyntaxModes(resourceStream);
            else
                syntaxModes = new List<SyntaxMode>();
        }

        Stream GetManifestResourceStream(string fileName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            // Resource names are MainForm's namespace plus ".Resources.". For a namespace N, the
            // index resolves to "N.Resources.SyntaxModes.xml".
            string strResourceName = typeof(MainForm).Namespace + ".Resources.";
            return asm.GetManifestResourceStream(strResourceName + fileName);
        }

        public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode)
        {
            Stream resourceStream = GetManifestResourceStream(syntaxMode.FileName);
            return new XmlTextReader(resourceStream);
        }

        public void UpdateSyntaxModeList()
        {
            // resources don't change during runtime
        }

        #endregion

        static bool highlightingProviderLoaded = false;
        public static void RegisterCustomHighlightingSchemas()
        {
            if (highlightingProviderLoaded)
                return;

            HighlightingManager.Manager.AddSyntaxModeFileProvider(new AppSyntaxModeProvider());
            highlightingProviderLoaded = true;
        }
    }
}
