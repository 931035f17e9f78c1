/*
 * Declares late-bound COM views of MSHTML documents and elements. A document is reached as
 * IHTMLDocument3 to find elements by name, tag or id. A collection gives its length and its items,
 * and an element can have attributes read or set and can be clicked. Each call goes through
 * IDispatch by the DispId given, so member order does not matter, but each DispId must match the
 * MSHTML member.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// The few MSHTML document interfaces the Internet Explorer automation uses, declared as
    /// dispatch interfaces so that only the members called here are needed. Windows only.
    /// </summary>
    public static class InternetExplorerInterfaces
    {
        /// <summary>
        /// With no members declared, it serves only as a typed handle; the lookups are on
        /// IHTMLDocument3.
        /// </summary>
        [ComImport]
        [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IHTMLDocument2
        {
        }

        [ComImport]
        [Guid("3050F485-98B5-11CF-BB82-00AA00BDCE0B")]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IHTMLDocument3
        {
            [DispId(1086)]
            IHTMLElementCollection GetElementsByName([MarshalAs(UnmanagedType.BStr)] string name);

            [DispId(1087)]
            IHTMLElementCollection GetElementsByTagName([MarshalAs(UnmanagedType.BStr)] string tagName);

            [DispId(1088)]
            IHTMLElement GetElementById([MarshalAs(UnmanagedType.BStr)] string id);
        }

        [ComImport]
        [Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IHTMLElement
        {
            /// <summary>
            /// The flags argument is passed to MSHTML as it is. Attribute values travel as VARIANT,
            /// hence the object type.
            /// </summary>
            [DispId(-2147417611)]
            void SetAttribute([MarshalAs(UnmanagedType.BStr)] string attributeName, object attributeValue, int flags);

            [DispId(-2147417610)]
            object GetAttribute([MarshalAs(UnmanagedType.BStr)] string attributeName, int flags);

            [DispId(-2147417079)]
            void Click();
        }

        [ComImport]
        [Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B")]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IHTMLElementCollection
        {
            /// <summary>
            /// The length property of the collection.
            /// </summary>
            [DispId(1500)]
            int GetLength();

            /// <summary>
            /// DispId 0 is the collection's default member. The name can be a position or an
            /// element name, and index picks one of several elements that share a name.
            /// </summary>
            [DispId(0)]
            object Item(object name, object index);
        }
    }
}
