// Stand-ins for two namespaces that gm.cs imports and never uses: an image-effects package and a
// framework that are not in this project. Nothing is declared in them.
namespace Framework
{
}

namespace UnityStandardAssets.ImageEffects
{
}
