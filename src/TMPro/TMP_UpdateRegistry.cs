using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace TMPro
{
}
