// Stand-in for the PDFjet.NET library: the game's files import the namespace but call nothing in it,
// so it stays empty (types here would clash with UnityEngine's Color and System.IO's Path).
namespace PDFjet.NET
{
}
