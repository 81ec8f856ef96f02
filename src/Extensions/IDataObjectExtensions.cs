/*
 * Stores and fetches clipboard or drag-and-drop data under the generic type argument as its
 * format, so a value set as T is read back as T.
 */
using System.Windows.Forms;

namespace Jalbeno.Framework.Extensions
{
    public static class IDataObjectExtensions
    {
        public static void SetData<T>(this IDataObject source, T data)
        {
            Requires.NotNull(source, "source");

            source.SetData(typeof (T), data);
        }

        public static T GetData<T>(this IDataObject source)
        {
            Requires.NotNull(source, "source");

            var data = source.GetData(typeof (T));
            
            // Missing data gives default(T), such as 0 for int or null for a class.
            if( data == null)
                return default(T);

            return (T)data;
        }
    }
}
