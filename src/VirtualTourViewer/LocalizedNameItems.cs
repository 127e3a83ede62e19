namespace ___codefort
{
    using VirtualTourViewer;

    public sealed class LocalizedNameItemOne : ResultGroup
    {
        public string Name
        {
            get { return (string)App.Instance.Resources[StringDecoder.Decode("lKMVQXkZGK")]; }
        }
    }

    public sealed class LocalizedNameItemTwo : ResultGroup
    {
        public string Name
        {
            get { return (string)App.Instance.Resources[StringDecoder.Decode("lKMVQXoV\\KJMZL")]; }
        }
    }

    public sealed class LocalizedNameItemThree : ResultGroup
    {
        public string Name
        {
            get { return (string)App.Instance.Resources[StringDecoder.Decode("lKMVQXyKLxSPLL^MF")]; }
        }
    }
}
