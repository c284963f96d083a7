// Stand-in for the framework's CustomMarshalers assembly, whose EnumeratorToEnumVariantMarshaler Mono leaves
// unimplemented: an enumerator crosses as its IUnknown and comes back as the object behind it.
namespace System.Runtime.InteropServices.CustomMarshalers
{
    public class EnumeratorToEnumVariantMarshaler : ICustomMarshaler
    {
        private static readonly EnumeratorToEnumVariantMarshaler instance = new EnumeratorToEnumVariantMarshaler();

        public static ICustomMarshaler GetInstance(string cookie) => instance;

        public IntPtr MarshalManagedToNative(object managedObject) => Marshal.GetIUnknownForObject(managedObject);

        public object MarshalNativeToManaged(IntPtr nativeData) => Marshal.GetObjectForIUnknown(nativeData);

        public void CleanUpNativeData(IntPtr nativeData) => Marshal.Release(nativeData);

        public void CleanUpManagedData(object managedObject)
        {
        }

        public int GetNativeDataSize() => -1;
    }
}
