namespace mshtml
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hand-declared MSHTML COM interfaces. TypeIdentifier makes the runtime treat each one as
    /// equivalent to the interop type with the same Guid. The Guids, DispIds, marshalling
    /// attributes and the order of members must match the COM definitions, so none of them should
    /// be changed.
    /// </summary>
    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3050F648-98B5-11CF-BB82-00AA00BDCE0B")]
public interface IMarkupContainer2 : IMarkupContainer
{
    /// <summary>
    /// This interface is IUnknown-based, so calls are bound by vtable position rather than by
    /// DispId.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void RegisterForDirtyRange([In, MarshalAs(UnmanagedType.Interface)] mshtml.IHTMLChangeSink pChangeSink, out uint pdwCookie);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void UnRegisterForDirtyRange([In] uint dwCookie);
}
    [ComImport, Guid("332C4427-26CB-11D0-B483-00C04FD90119"), TypeIdentifier, DefaultMember("item")]
    public interface IHTMLWindow2 : IHTMLFramesCollection2
    {
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object item([In, MarshalAs(UnmanagedType.Struct)] ref object pvarIndex);
        [DispId(0x47f)]
        IHTMLDocument2 document { [return: MarshalAs(UnmanagedType.Interface)]
                                   [DispId(0x47f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
    [ComImport, Guid("3050F64A-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public interface IHTMLChangeSink
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Notify();
    }
    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), TypeIdentifier]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        [DispId(0x3ec)]
        IHTMLElement body { [return: MarshalAs(UnmanagedType.Interface)][DispId(0x3ec), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Setting this to "On" turns the document into an editable surface, and "Off" turns
        /// editing off again.
        /// </summary>
        [DispId(0x3f6)]
        string designMode { [return: MarshalAs(UnmanagedType.BStr)][DispId(0x3f6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
                            [param: In, MarshalAs(UnmanagedType.BStr)][DispId(0x3f6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x3f9)]
        IHTMLSelectionObject selection { [return: MarshalAs(UnmanagedType.Interface)][DispId(0x3f9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// This is a VARIANT, so it may hold either a colour name or a number.
        /// </summary>
        [DispId(-501)]
        object bgColor { [return: MarshalAs(UnmanagedType.Struct)][DispId(-501), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
                         [param: In, MarshalAs(UnmanagedType.Struct)][DispId(-501), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x425)]
        bool queryCommandState([In, MarshalAs(UnmanagedType.BStr)] string cmdID);
        /// <summary>
        /// Returns a VARIANT whose type depends on the command, so callers must check the type
        /// before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)][DispId(0x428)]
        dynamic queryCommandValue([In, MarshalAs(UnmanagedType.BStr)] string cmdID);
        [DispId(0x40a)]
        IHTMLWindow2 parentWindow { [return: MarshalAs(UnmanagedType.Interface)][DispId(0x40a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
    [ComImport, TypeIdentifier, Guid("3050F25A-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLSelectionObject
    {
        /// <summary>
        /// Returned as IDispatch, so callers cast the result to IHTMLTxtRange.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)][DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object createRange();
    }
    [ComImport, Guid("332C4426-26CB-11D0-B483-00C04FD90119"), DefaultMember("item"), TypeIdentifier]
    public interface IHTMLFramesCollection2
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)][return: MarshalAs(UnmanagedType.Struct)]
        object item([In, MarshalAs(UnmanagedType.Struct)] ref object pvarIndex);
    }
    [ComImport, TypeIdentifier, Guid("3050F220-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLTxtRange
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x400)]
        void select();
        [return: MarshalAs(UnmanagedType.Struct)][DispId(0x408), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        dynamic queryCommandValue([In, MarshalAs(UnmanagedType.BStr)] string cmdID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x409)]
        bool execCommand([In, MarshalAs(UnmanagedType.BStr)] string cmdID, [Optional, DefaultParameterValue(false), In] bool showUI, [In, MarshalAs(UnmanagedType.Struct), Optional] object value);
    }
    [ComImport, Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface IHTMLElement
    {
        /// <summary>
        /// The large negative DispIds are the fixed ids MSHTML uses for these element properties.
        /// They are not arbitrary numbers.
        /// </summary>
        [DispId(-2147417086)]
        string innerHTML { [return: MarshalAs(UnmanagedType.BStr)][DispId(-2147417086), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
                           [param: In, MarshalAs(UnmanagedType.BStr)][DispId(-2147417086), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(-2147417085)]
        string innerText { [return: MarshalAs(UnmanagedType.BStr)][DispId(-2147417085), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
                           [param: In, MarshalAs(UnmanagedType.BStr)][DispId(-2147417085), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3050F5F9-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IMarkupContainer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OwningDoc([MarshalAs(UnmanagedType.Interface)] out IHTMLDocument2 ppDoc);
    }
    [ComImport, TypeIdentifier, Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
    public interface IHTMLDocument
    {
    }
}
