// Stand-in for the host framework's argument forms with the occupied bandwidth measurement's parameter names
// (repeated collections and groups, and the flag type that tells the attribute forms apart from the plain ones).
// A plain replacement written from the plug-in's calls, not the real host framework.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A flag of the attribute forms whose fifth parameter is named visibleToUser.</summary>
    public struct VisibleToUserFlag
    {
        public VisibleToUserFlag(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static implicit operator VisibleToUserFlag(bool value)
        {
            return new VisibleToUserFlag(value);
        }
    }

    /// <summary>Marks the collection and group forms with the occupied bandwidth parameter names.</summary>
    public enum InstancesForm
    {
        Default,
    }

    public static partial class RepeatedAttributesCollectionFactory
    {
        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute numberOfInstancesAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance, InstancesForm form = InstancesForm.Default)
        {
            return new RepeatedAttributesCollection(numberOfInstancesAttribute, indexAttribute, createInstance);
        }
    }

    public static partial class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> driverAttributes, IEnumerable<IRepeatedAttributesCollection> repeatedAttributes, InstancesForm form = InstancesForm.Default)
        {
            return new RepeatedAttributeGroup(driverAttributes, repeatedAttributes, new string[0]);
        }
    }
}
