/*
 * Marks a serialized field with a Unity property attribute that records an atlas asset field name,
 * empty by default.
 */
using UnityEngine;

namespace Spine.Unity
{
    public class SpineAtlasRegion : PropertyAttribute
    {
        public string atlasAssetField;

        public SpineAtlasRegion(string atlasAssetField = "")
        {
            this.atlasAssetField = atlasAssetField;
        }
    }
}
