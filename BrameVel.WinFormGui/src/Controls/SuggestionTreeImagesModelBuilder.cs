/*
 * Fills a tree model with one group node per dictionary key and one leaf per image under it, icons
 * supplied by the bitmap provider. Groups are ordered by descending image count and then by key
 * text, and each group's images are ordered by source address. A group shows at most 10000 images,
 * followed by one summary node. Progress events are raised as images are added. Stop makes Start
 * return before its next group or image. SetModelHandler must be called before Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.WinFormGui.Controls.SuggTreeStuff;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    /// <typeparam name="T">Key Type</typeparam>
    public class SuggestionTreeImagesModelBuilder<T>
    {
        /// <summary>
        /// Set through SetModelHandler. Start throws if it is still null.
        /// </summary>
        private ITreeModelHandler<ISuggNodeImage> modelHandler;
        private readonly ITreeModelBitmapProvider iconProvider;

        public SuggestionTreeImagesModelBuilder(ITreeModelBitmapProvider iconProvider)
        {
            this.iconProvider = iconProvider;
        }
        public void SetModelHandler(ITreeModelHandler<ISuggNodeImage> modelHandler)
        {
            this.modelHandler = modelHandler;
        }

        /// <summary>
        /// Longest group label kept before the text is cut at its first line break.
        /// </summary>
        const int maxKeyLength = 2046;
        
        public Func<T, string> LabelFunc;
        public Func<string> EmptyTextFunc { get; set; }

        /// <summary>
        /// Start checks this before every group and image, and OnPercentageChanged drops events
        /// while it is true. It is also true after a completed run.
        /// </summary>
        public bool Stopped { get; set; }

        public void Stop()
        {
            Stopped = true;
        }

        public void Start(Dictionary<T, List<ImgDescriptor>> dic, int preComputedTotal,
            Func<ImgDescriptor, string> subColTextFunc)
        {
            Stopped = false;

            ProgressiveLauncher progLaunch
                = new ProgressiveLauncher(preComputedTotal);

            bool first = true;

            // For example, keys A and B with five images each and C with nine give the order C, A,
            // B.
            foreach (T key in dic.Keys.OrderByDescending(x => dic[x].Count).ThenBy(x => x.ToString()))
            {
                if (Stopped) return;

                List<ImgDescriptor> imgDesList = dic[key];
                // Sorts the caller's list in place, so the lists in the dictionary are reordered
                // as well.
                imgDesList.Sort((x, y) => x.SourceUrl.AbsoluteUri.CompareTo(y.SourceUrl.AbsoluteUri));

                
                ISuggNodeImage keyNode 
                    = modelHandler.CreateSuggNode();

                keyNode.Tag = imgDesList;

                // Label order: the key's text, replaced by LabelFunc when set, then by
                // EmptyTextFunc when still empty, cut to maxKeyLength, and then to the part before
                // the first CR or LF, so "a\r\nb" becomes "a".
                string text = key != null ? key.ToString() : string.Empty;
                
                if (LabelFunc != null) text = LabelFunc.Invoke(key) ?? string.Empty;

                if (string.IsNullOrEmpty(text) && EmptyTextFunc != null) 
                    text = EmptyTextFunc.Invoke();

                if (text.Length > maxKeyLength) text = text.Substring(0, maxKeyLength);

                int posNL = text.IndexOfAny(newLineMarker);

                if (posNL >= 0)
                {
                    text = text.Substring(0, posNL);
                }


                // The count is padded to two digits. For example, 7 images under "foo" give "(07)
                // foo", and 123 images give "(123) foo".
                keyNode.Text = string.Format(CultureInfo.InvariantCulture, "({0:00}) {1}"
                    , imgDesList.Count, text);

                // Stored without the count prefix and copied to every child node.
                keyNode.GroupValue = text;

                // Only the first group in the sort order gets isFirst true, which sets its expand
                // state and its folder icon.
                bool isFirst; if (first) { isFirst = true; first = false; } else { isFirst = false; }

                modelHandler.ExpandOrCollapseIfAvailable(keyNode, isFirst);

                keyNode.Image = iconProvider.GetFolderIcon(isFirst);
                modelHandler.AppendToRoot(keyNode);
     
                const int limit = 10000;
                int colatPos = 0;

                foreach (ImgDescriptor img in imgDesList)
                { 

                    if (Stopped) return;

                    if (colatPos >= limit)
                    {
                        ISuggNodeImage otherKeyHandle
                            = modelHandler.CreateSuggNode();
                        otherKeyHandle.IsDummy = true;

                        // For example, 10500 images give 10000 leaves and a summary node for the
                        // remaining 500. That count is reported to progLaunch in a single call.
                        int howMany = imgDesList.Count - limit;
                        string name = string.Format(CultureInfo.CurrentCulture
                            , Strings.SuggestionTreeImages_ThereAreOtherImages, howMany);

                        otherKeyHandle.GroupValue = keyNode.GroupValue;
                        otherKeyHandle.GroupedValue = name;

                        otherKeyHandle.Image = iconProvider.GetLeafIcon();
                        otherKeyHandle.Text = name;
                        otherKeyHandle.MyIsLeaf = true;

                        modelHandler.AppendToNode(keyNode, otherKeyHandle);

                        ProgressionEventArgs pea = progLaunch.Evaluate(howMany);
                        if (pea != null)
                        {
                            OnPercentageChanged(pea);
                        }

                        break;
                    }


                    // Evaluate returns null when there is no progress event to raise.
                    ProgressionEventArgs stepPea = progLaunch.Evaluate();
                    if (stepPea != null)
                    {
                        OnPercentageChanged(stepPea);
                    }


                    ISuggNodeImage suggNode
                        = modelHandler.CreateSuggNode();

                    suggNode.Tag = img;

                    suggNode.Image = iconProvider.GetLeafIcon();
                    string txt = subColTextFunc != null ? subColTextFunc.Invoke(img) : img.SourceUrl.ToString();
                    // Leaves are numbered from 1 with at least two digits, for example "01 text".
                    suggNode.Text = string.Format(CultureInfo.InvariantCulture, "{0:00} {1}", ++colatPos, txt);
                    suggNode.GroupValue = keyNode.GroupValue;
                    suggNode.GroupedValue = txt;
                    suggNode.PageUrl = img.SourceUrl;
                    suggNode.ImageUrl = img.Url;
                    suggNode.AltText  = img.Alt;
                    suggNode.Title   = img.Title;
                    suggNode.Width   = img.Width;
                    suggNode.Height = img.Height;
                    suggNode.MyIsLeaf = true;

                    modelHandler.AppendToNode(keyNode, suggNode);
                }


            }



            // A stopped run returns earlier, so it never reaches this final evaluation.
            ProgressionEventArgs pea0 = progLaunch.Evaluate();
            if (pea0 != null)
            {
                OnPercentageChanged(pea0);
            }

            Stopped = true;
        }

        static char[] newLineMarker = new[] { '\r', '\n' };

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            if (Stopped) return;
            if (PercentageChanged != null) PercentageChanged(this, e);
        }
    }
}
