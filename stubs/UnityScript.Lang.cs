// A stand-in for the UnityScript runtime of the Unity engine: the scripts say `using UnityScript.Lang;`
// and mean System.Array by `Array`, so the namespace only has to exist.
namespace UnityScript.Lang { }
