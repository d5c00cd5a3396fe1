using UnityEngine;
using Obdatec.Extend;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace Obdatec{
    public class AssemblyCreate{



    }


}
