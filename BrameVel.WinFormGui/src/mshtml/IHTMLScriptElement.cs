/*
 * Wraps an HTML script element as a late-bound COM interface whose only member, text, is read and
 * written through IDispatch id 1006.
 */
using System;
using System.Runtime.InteropServices;

namespace mshtml
{
    #region IHTMLScriptElement
    /// <summary>
    /// Casts of COM objects to this interface rely on this GUID matching the interface identifier.
    /// </summary>
    [Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLScriptElement
    {

        // Properties
        [DispId(1006)]
        string text
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    #endregion IHTMLScriptElement
}
