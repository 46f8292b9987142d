// Stand-in for the IrisSkin2 skin library, which no registry here serves. MainForm only names
// its namespace in a using line and calls nothing of it, so this file declares that namespace
// alone.
namespace IrisSkin2
{
}
