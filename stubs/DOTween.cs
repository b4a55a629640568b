// Stand-in for DOTween: the scripts name its namespace and call nothing of it.
namespace DG.Tweening
{
}
