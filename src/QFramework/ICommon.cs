using UnityEngine;

namespace QFramework {
}
