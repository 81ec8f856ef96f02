/*
 * Declares IConverter, a type with no members that region converter factories return.
 */
namespace Jalbeno.Framework.Converter.Interfaces
{
    public interface IConverter
    {
    }
}
