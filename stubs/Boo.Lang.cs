// Stand-in for UnityScript's runtime (Boo.Lang): the scripts import these namespaces and call nothing in them.
namespace Boo.Lang.Runtime { }
