/*
 * Event data carrying a Uri-to-PageWrapper map that only the constructor sets.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;
using BrameVel.BL.IntSuggestions;

namespace BrameVel.WinFormGui.Forms
{
    public class HRefLangMapEventArgs : EventArgs
    {
        public Dictionary<Uri, PageWrapper> HRefLangDic { get; private set; }

        public HRefLangMapEventArgs(Dictionary<Uri, PageWrapper> map)
        {
            // Stores the caller's dictionary reference, not a copy, so later changes to it show
            // through HRefLangDic.
            HRefLangDic = map;
        }
    }

}
