/*
 * Reads and writes named members of any object by handing the call to an IMemberAccessor built
 * once for each runtime type. GetValue and SetValue each look that accessor up in a static cache
 * shared by every instance of this class. On first use for a type, the cache creates a
 * DynamicMethod<T> closed over that type, and the call is then forwarded unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace renvoZa
{
    /// <summary>
    /// 使用动态方法访问类对象成员
    /// </summary>
    public class DynamicMethodMemberAccessor : IMemberAccessor
    {
        public object GetValue(object instance, string memberName)
        {
            IMemberAccessor ima = FindClassAccessor(instance);
            return ima.GetValue(instance, memberName);
        }

        public void SetValue(object instance, string memberName, object newValue)
        {
            IMemberAccessor ima = FindClassAccessor(instance);
            ima.SetValue(instance, memberName, newValue);
        }

        /// <summary>
        /// 维护每个类型的IMemberAccessor对象
        /// </summary>
        private static Dictionary<Type, IMemberAccessor> classAccessors = new Dictionary<Type, IMemberAccessor>();

        /// <summary>
        /// 查找并返回指定对象类型的用于访问对象成员的IMemberAccessor
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private IMemberAccessor FindClassAccessor(object instance)
        {
            // The key is the runtime type, so a derived object gets its own accessor rather than
            // its base type's; a null instance throws here.
            Type type = instance.GetType();
            IMemberAccessor ima ;
            // The cache is static and shared by the requests, so it is read and filled under a lock.
            lock (classAccessors)
            {
                classAccessors.TryGetValue(type, out ima);
                if (ima == null)
                {
                    // Closes the generic DynamicMethod<> over the object's runtime type and
                    // creates it through its parameterless constructor.
                    ima = Activator.CreateInstance(
                        typeof(DynamicMethod<>).MakeGenericType(instance.GetType()))
                        as IMemberAccessor;
                    classAccessors.Add(type, ima);
                }
            }
            return ima;
        }
    }
}
