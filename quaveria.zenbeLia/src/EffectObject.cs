/*
 * Serializable description of one image effect: the assembly and class that implement it, version
 * information, a parameter list, and enabled and pending flags. It holds data only, and equality
 * compares just the class name and the first version entry.
 */
using System;
using System.Collections;

namespace quaveria.zenbeLia
{
    [Serializable, DoNotObfuscate]
    public class EffectObject
    {
        public EffectObject()
        {
            _Enabled = false;
        }

        private bool _Pending;
        private string _EffectAssembly;
        private string _EffectClassName;
        private string[] _VersionInfo;
        private ArrayList _Parameters;
        private bool _Enabled;

        public bool Pending
        {
            get { return _Pending; }
            set { _Pending = value; }
        }
        public string EffectAssembly
        {
            get { return _EffectAssembly; }
            set { _EffectAssembly = value; }
        }
        public string[] VersionInfo
        {
            get { return _VersionInfo; }
            set { _VersionInfo = value; }
        }

        public string EffectClassName
        {
            get { return _EffectClassName; }
            set { _EffectClassName = value; }
        }

        public ArrayList Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        public override bool Equals(object obj)
        {
            // The exact type check means subclasses never compare equal to an EffectObject.
            if (obj != null && obj.GetType() == typeof(EffectObject))
            {
                EffectObject o = (EffectObject)obj;
                // Both objects need a non-null VersionInfo with at least one entry or this throws;
                // two objects with the same class and first version entry are equal even when
                // their parameters or flags differ.
                return (_EffectClassName == o.EffectClassName && _VersionInfo[0] == o._VersionInfo[0]);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Equal objects share their class name.
            return _EffectClassName == null ? 0 : _EffectClassName.GetHashCode();
        }
    }
}
