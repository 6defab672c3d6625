// Stand-in for the namespace of an asset-store sprite loader: the scripts only name it in a `using`.
namespace TexturePackerLoader
{
}
