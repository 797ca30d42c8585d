// Stand-in for the SVG Importer asset's types that the scripts use: blank art, the renderer that
// holds it (the host tells it in or out of view) and the collider, which is only switched.
namespace SVGImporter
{
    public class SVGAsset : UnityEngine.Object
    {
    }

    public class SVGRenderer : UnityEngine.Component
    {
        public SVGAsset vectorGraphics;
    }

    public class SVGCollider2D : UnityEngine.Behaviour
    {
    }
}
