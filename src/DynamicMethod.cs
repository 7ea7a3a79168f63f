using System.Reflection;

namespace renvoZa
{
    /// <summary>
    /// 按名称存取T类型对象的属性
    /// </summary>
    internal class DynamicMethod<T> : IMemberAccessor
    {
        public object GetValue(object instance, string memberName)
        {
            return typeof(T).GetProperty(memberName).GetValue(instance, null);
        }

        public void SetValue(object instance, string memberName, object newValue)
        {
            typeof(T).GetProperty(memberName).SetValue(instance, newValue, null);
        }
    }
}
