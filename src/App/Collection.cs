/*
 * Declares two contracts that test a Type, then unwrap a value or convert it to a target type.
 */
using System;

namespace App {
    public interface ITypeFilter {
        bool Accepts(Type key);
        object Unwrap(object key);
    }

    public interface ITypeConverter {
        bool IsSupported(Type key);
        object ConvertTo(object key, Type type);
    }
}
