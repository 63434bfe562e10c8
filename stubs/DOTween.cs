// Stand-in for DOTween (a tweening asset, not served by any registry): GameController only names
// its namespace in a using line.
namespace DG.Tweening { }
