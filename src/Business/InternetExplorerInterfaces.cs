using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// COM declarations of the Internet Explorer document interfaces (MSHTML) that the browser
    /// automation calls. They are dual interfaces, called through their vtables, so every slot
    /// up to the last member used is declared in its place; slots that are not called are kept as
    /// Unused members.
    /// </summary>
    public static class InternetExplorerInterfaces
    {
        [ComImport]
        [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        public interface IHTMLDocument2
        {
        }

        [ComImport]
        [Guid("3050F485-98B5-11CF-BB82-00AA00BDCE0B")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        public interface IHTMLDocument3
        {
            void Unused01(); // releaseCapture
            void Unused02(); // recalc
            void Unused03(); // createTextNode
            void Unused04(); // get_documentElement
            void Unused05(); // get_uniqueID
            void Unused06(); // attachEvent
            void Unused07(); // detachEvent
            void Unused08(); // put_onrowsdelete
            void Unused09(); // get_onrowsdelete
            void Unused10(); // put_onrowsinserted
            void Unused11(); // get_onrowsinserted
            void Unused12(); // put_oncellchange
            void Unused13(); // get_oncellchange
            void Unused14(); // put_ondatasetchanged
            void Unused15(); // get_ondatasetchanged
            void Unused16(); // put_ondataavailable
            void Unused17(); // get_ondataavailable
            void Unused18(); // put_ondatasetcomplete
            void Unused19(); // get_ondatasetcomplete
            void Unused20(); // put_onpropertychange
            void Unused21(); // get_onpropertychange
            void Unused22(); // put_dir
            void Unused23(); // get_dir
            void Unused24(); // put_oncontextmenu
            void Unused25(); // get_oncontextmenu
            void Unused26(); // put_onstop
            void Unused27(); // get_onstop
            void Unused28(); // createDocumentFragment
            void Unused29(); // get_parentDocument
            void Unused30(); // put_enableDownload
            void Unused31(); // get_enableDownload
            void Unused32(); // put_baseUrl
            void Unused33(); // get_baseUrl
            void Unused34(); // get_childNodes
            void Unused35(); // put_inheritStyleSheets
            void Unused36(); // get_inheritStyleSheets
            void Unused37(); // put_onbeforeeditfocus
            void Unused38(); // get_onbeforeeditfocus

            [DispId(1086)]
            IHTMLElementCollection GetElementsByName([MarshalAs(UnmanagedType.BStr)] string name);

            [DispId(1088)]
            IHTMLElement GetElementById([MarshalAs(UnmanagedType.BStr)] string id);

            [DispId(1087)]
            IHTMLElementCollection GetElementsByTagName([MarshalAs(UnmanagedType.BStr)] string tagName);
        }

        [ComImport]
        [Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        public interface IHTMLElement
        {
            [DispId(-2147417611)]
            void SetAttribute([MarshalAs(UnmanagedType.BStr)] string attributeName, object attributeValue, int flags);

            [DispId(-2147417610)]
            object GetAttribute([MarshalAs(UnmanagedType.BStr)] string attributeName, int flags);

            void Unused03(); // removeAttribute
            void Unused04(); // put_className
            void Unused05(); // get_className
            void Unused06(); // put_id
            void Unused07(); // get_id
            void Unused08(); // get_tagName
            void Unused09(); // get_parentElement
            void Unused10(); // get_style
            void Unused11(); // put_onhelp
            void Unused12(); // get_onhelp
            void Unused13(); // put_onclick
            void Unused14(); // get_onclick
            void Unused15(); // put_ondblclick
            void Unused16(); // get_ondblclick
            void Unused17(); // put_onkeydown
            void Unused18(); // get_onkeydown
            void Unused19(); // put_onkeyup
            void Unused20(); // get_onkeyup
            void Unused21(); // put_onkeypress
            void Unused22(); // get_onkeypress
            void Unused23(); // put_onmouseout
            void Unused24(); // get_onmouseout
            void Unused25(); // put_onmouseover
            void Unused26(); // get_onmouseover
            void Unused27(); // put_onmousemove
            void Unused28(); // get_onmousemove
            void Unused29(); // put_onmousedown
            void Unused30(); // get_onmousedown
            void Unused31(); // put_onmouseup
            void Unused32(); // get_onmouseup
            void Unused33(); // get_document
            void Unused34(); // put_title
            void Unused35(); // get_title
            void Unused36(); // put_language
            void Unused37(); // get_language
            void Unused38(); // put_onselectstart
            void Unused39(); // get_onselectstart
            void Unused40(); // scrollIntoView
            void Unused41(); // contains
            void Unused42(); // get_sourceIndex
            void Unused43(); // get_recordNumber
            void Unused44(); // put_lang
            void Unused45(); // get_lang
            void Unused46(); // get_offsetLeft
            void Unused47(); // get_offsetTop
            void Unused48(); // get_offsetWidth
            void Unused49(); // get_offsetHeight
            void Unused50(); // get_offsetParent
            void Unused51(); // put_innerHTML
            void Unused52(); // get_innerHTML
            void Unused53(); // put_innerText
            void Unused54(); // get_innerText
            void Unused55(); // put_outerHTML
            void Unused56(); // get_outerHTML
            void Unused57(); // put_outerText
            void Unused58(); // get_outerText
            void Unused59(); // insertAdjacentHTML
            void Unused60(); // insertAdjacentText
            void Unused61(); // get_parentTextEdit
            void Unused62(); // get_isTextEdit

            [DispId(-2147417079)]
            void Click();
        }

        [ComImport]
        [Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        public interface IHTMLElementCollection
        {
            void Unused01(); // toString
            void Unused02(); // put_length

            [DispId(1500)]
            int GetLength();

            void Unused04(); // get__newEnum

            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object Item(object name, object index);
        }
    }
}
