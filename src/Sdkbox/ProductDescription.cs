using UnityEngine;
namespace Sdkbox
{
    /// <summary>
    /// Serializable so Unity can show and store it in the inspector. Each value describes one
    /// product by name and id.
    /// </summary>
    [System.Serializable]
    public struct ProductDescription
    {
        public string name;
        public string id;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Sdkbox.ProductDescription"/> is consumable.
        /// </summary>
        /// <value><c>true</c> if consumable; otherwise, <c>false</c>.</value>
        public bool consumable;
    }
}
