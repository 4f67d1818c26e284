using UnityEngine;
using System;

namespace DigitalOpus.MB.Core{
    /// <summary>
    /// Delegate to deal with progress update events while combining textures.
    /// </summary>
	public delegate void ProgressUpdateDelegate(string msg, float progress);
}
