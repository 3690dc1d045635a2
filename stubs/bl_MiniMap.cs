// Stand-in for the bl_MiniMap minimap asset: it only holds the object the map centres on.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}
