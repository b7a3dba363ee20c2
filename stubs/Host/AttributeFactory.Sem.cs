// Stand-in for the host framework's attribute factory: the argument forms of the spectral emission mask measurement
// (settings named behavior, indexDictionary, required, mappings ...; repeated settings named isVectorAttribute,
// forceCreate, namedConstants ...). A plain replacement written from the plug-in's calls, not the real host framework.
// The forms called only with named arguments put the update behaviour first, so positional calls never reach them.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static partial class AttributeFactory
    {
        // ---- Settings called with named arguments only: (access, behavior, id, indexDictionary, required, repeated, displayName, tag, folder, stateChecker, ...) ----

        public static EnumAttribute<T> CreateEnumAttribute<T>(UpdateBehavior behavior, AccessArgument access, int id, IDictionary<string, int> indexDictionary, bool required, bool repeated, string displayName, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> mappings, T defaultValue, bool rangeCheckingEnabled, bool hardwareUpdateNeeded)
        {
            return new EnumAttribute<T>(access.Access, behavior, id, indexDictionary, displayName, tag, folder, stateChecker, mappings, defaultValue);
        }

        public static IRFmxAttribute CreateDoubleAttribute(UpdateBehavior behavior, AccessArgument access, int id, IDictionary<string, int> indexDictionary, bool required, bool repeated, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker units, IRangeChecker rangeChecker, IDoubleFormatter formatter, bool hardwareUpdateNeeded)
        {
            return new DoubleAttribute(access.Access, behavior, id, indexDictionary, displayName, tag, folder, stateChecker, defaultValue, units, rangeChecker, formatter);
        }

        public static IRFmxAttribute CreateIntegerAttribute(UpdateBehavior behavior, AccessArgument access, int id, IDictionary<string, int> indexDictionary, bool required, bool repeated, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker units, IRangeChecker rangeChecker, bool hardwareUpdateNeeded)
        {
            return new IntegerAttribute(access.Access, behavior, id, indexDictionary, displayName, tag, folder, stateChecker, defaultValue, units, rangeChecker);
        }

        public static IRFmxAttribute CreateBooleanAttribute(UpdateBehavior behavior, AccessArgument access, int id, IDictionary<string, int> indexDictionary, bool required, bool repeated, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool hardwareUpdateNeeded)
        {
            return new BooleanAttribute(access.Access, behavior, id, indexDictionary, displayName, tag, folder, stateChecker, defaultValue);
        }

        public static IRFmxAttribute CreateBooleanEnumAttribute(UpdateBehavior behavior, AccessArgument access, int id, IDictionary<string, int> indexDictionary, bool required, bool repeated, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool hardwareUpdateNeeded)
        {
            return new BooleanAttribute(access.Access, behavior, id, indexDictionary, displayName, tag, folder, stateChecker, defaultValue);
        }

        // ---- Repeated settings: (access, behaviour, id, selector, isVectorAttribute, forceCreate, name, tag, folder, stateChecker, ...) ----

        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, VectorAttributeFlag isVectorAttribute, bool forceCreate, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker validRange)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, name, tag, folder, stateChecker, defaultValue, unitsChecker, validRange);
        }

        public static IRFmxAttribute CreateIntegerAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, VectorAttributeFlag isVectorAttribute, bool forceCreate, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker)
        {
            return new IntegerAttribute(access.Access, updateBehavior, attributeId, selector, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, VectorAttributeFlag isVectorAttribute, bool forceCreate, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, IDoubleFormatter doubleFormatter)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selector, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, doubleFormatter);
        }

        public static IRFmxAttribute CreateDoubleAttribute(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, VectorAttributeFlag isVectorAttribute, bool forceCreate, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, int significantDigits, DoubleFormattingMode formattingMode)
        {
            return new DoubleAttribute(access.Access, updateBehavior, attributeId, selector, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new DefaultDoubleFormatter(significantDigits, formattingMode));
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AccessArgument access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> selector, VectorAttributeFlag isVectorAttribute, bool forceCreate, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> namedConstants, T defaultValue)
        {
            return new EnumAttribute<T>(access.Access, updateBehavior, attributeId, selector, name, tag, folder, stateChecker, namedConstants, defaultValue);
        }

        /// <summary>
        /// The Auto switch of the setting with the given id: on (the default) lets the instrument choose the value,
        /// and AutoRepeatedAttributeStateChecker then keeps that setting read-only. The host keeps the switch;
        /// the id is the setting's (the switch keeps none).
        /// </summary>
        public static IRFmxAttribute CreateAutoAttribute(AccessArgument access, UpdateBehavior updateBehavior, IDictionary<string, int> selector, string name, string tag, string folder, IStateChecker stateChecker, int attributeId)
        {
            return new BooleanAttribute(access.Access, updateBehavior, 0, selector, name, tag, folder, stateChecker, true)
            {
                HasDriverValue = false,
            };
        }
    }
}
