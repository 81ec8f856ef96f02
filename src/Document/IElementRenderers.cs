namespace Jalbeno.Framework.Document
{
    // Marker interfaces: an element names its renderer by one of these types (IElement.Renderer).

    public interface IHeaderElementRenderer
    {
    }

    public interface IImageElementRenderer
    {
    }

    public interface ISectionElementRenderer
    {
    }

    public interface ITableElementRenderer
    {
    }

    public interface ITextElementRenderer
    {
    }
}
