/*
 * Gives a grid the URL of each of its rows: the function passed in maps a row item of type T to
 * its Uri, and the provider returns that URL in its encoded (escaped) form.
 */
using System;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    public class DataGridViewUrlProvider<T> : IDataGridViewUrlProvider
    {
        private readonly Func<T, Uri> urlFunc;

        public DataGridViewUrlProvider(Func<T, Uri> urlFunc)
        {
            this.urlFunc = urlFunc;
        }

        public string GetItemUrlEncoded(object obj)
        {
            Uri url = this.urlFunc((T)obj);
            return url == null ? null : url.AbsoluteUri;
        }
    }
}
