using System;
using CysaRex.Service;

namespace CysaRex.Info
{
    /// <summary>
    /// 조직도의 트리에서 표시되는 노드 정보
    /// </summary>
    [Serializable]
    public class TreeOrgNodeInfo
    {
        /// <summary>
        /// A public parameterless constructor keeps the type easy to create for serializers and
        /// binding.
        /// </summary>
        public TreeOrgNodeInfo()
        {
        }


        /// <summary>
        /// Serializable, so renaming or retyping these properties breaks data saved earlier.
        /// </summary>
        public string Tag { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 부서인 경우 : 부서이미지
        /// 사원인 경우 : empSeq
        /// </summary>
        public string StateImageKey { get; set; }
    }
}
