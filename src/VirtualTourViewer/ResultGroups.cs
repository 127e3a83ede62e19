/*
 * Three result group kinds that differ only in Name. Each reads its name from the application's
 * resources, decoding the key on every access.
 */
namespace VirtualTourViewer
{
    public sealed class CollectionResultGroup : ResultGroup
    {
        public string Name
        {
            // The resource is cast to string, so a non-string value throws InvalidCastException.
            get { return (string)App.Instance.Resources[StringDecoder.Decode("lKMVQXkZGK")]; }
        }
    }

    public sealed class ImageResultGroup : ResultGroup
    {
        public string Name
        {
            get { return (string)App.Instance.Resources[StringDecoder.Decode("lKMVQXoV\\KJMZL")]; }
        }
    }

    public sealed class GlossaryResultGroup : ResultGroup
    {
        public string Name
        {
            get { return (string)App.Instance.Resources[StringDecoder.Decode("lKMVQXyKLxSPLL^MF")]; }
        }
    }
}
