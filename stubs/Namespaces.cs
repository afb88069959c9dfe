// Stand-ins for DOTween (DG.Tweening) and Prime31's kit (P31RestKit): the scripts import them and use
// nothing. A namespace exists in an assembly only through a type in it.
namespace DG.Tweening { class Module { } }
namespace P31RestKit { class Module { } }
