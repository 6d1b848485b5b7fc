// Stand-in for the Iray library's scene elements, not the renderer: typed attributes, the items of
// groups and instances, cameras, light profiles, projectors, and the arguments of function calls
// and material instances, with the factories for their values and expressions.
using System.Collections.Generic;
using System.IO;
using mi.Core;
using mi.neuraylib;

namespace mi.neuraylib
{
    /// <summary>
    /// A typed value: an attribute's data or an MDL value. Colors and vectors are float arrays, a
    /// reference or light profile is the element's name.
    /// </summary>
    internal sealed class Data : Base
    {
        public readonly string TypeName;
        public object Value;

        public Data(string typeName, object value)
        {
            TypeName = typeName;
            Value = value;
        }

        public Data Copy()
        {
            return new Data(TypeName, Value is float[] values ? values.Clone() : Value);
        }
    }

    /// <summary>
    /// An argument: a constant value or a call of another function call element.
    /// </summary>
    internal sealed class Expression : Base
    {
        public Data Constant;
        public string Call;
    }

    internal sealed partial class Element
    {
        public readonly Dictionary<string, Data> Attributes = new Dictionary<string, Data>();
        public readonly List<string> Items = new List<string>();
        public readonly Dictionary<string, Expression> Arguments = new Dictionary<string, Expression>();

        partial void CopyInto(Element copy)
        {
            foreach (KeyValuePair<string, Data> attribute in Attributes)
            {
                copy.Attributes[attribute.Key] = attribute.Value.Copy();
            }
            copy.Items.AddRange(Items);
            foreach (KeyValuePair<string, Expression> argument in Arguments)
            {
                copy.Arguments[argument.Key] = argument.Value;
            }
        }

        public void SetAttribute(string name, string typeName, object value)
        {
            Attributes[name] = new Data(typeName, value);
        }
    }

    public unsafe partial struct IAttribute_set
    {
        /// <summary>
        /// The attribute for changing, created when missing; null when one of another type exists.
        /// </summary>
        public static IData* create_attribute(IAttribute_set* self, sbyte* name, sbyte* type_name)
        {
            Element element = Base.From<Element>(self);
            string key = new string(name), type = new string(type_name);
            if (!element.Attributes.TryGetValue(key, out Data data))
            {
                // Only Float32<3> and Color start with a zeroed array here; any other type name is
                // accepted and its value starts as null. Iray instead rejects an invalid type name
                // and gives each new attribute a default value.
                element.Attributes[key] = data = new Data(type, type == "Float32<3>" ? new float[3] : type == "Color" ? new float[4] : null);
            }
            return data.TypeName == type ? data.Pointer<IData>() : null;
        }

        public static IData* access_attribute(IAttribute_set* self, sbyte* name)
        {
            return Base.From<Element>(self).Attributes.TryGetValue(new string(name), out Data data) ? data.Pointer<IData>() : null;
        }

        public static bool destroy_attribute(IAttribute_set* self, sbyte* name)
        {
            return Base.From<Element>(self).Attributes.Remove(new string(name));
        }

        public static sbyte* get_attribute_type_name(IAttribute_set* self, sbyte* name)
        {
            return Base.From<Element>(self).Attributes.TryGetValue(new string(name), out Data data) ? CStrings.Intern(data.TypeName) : null;
        }
    }

    public unsafe partial struct IGroup
    {
        /// <summary>
        /// 0 on success, -3 when the element is already attached.
        /// </summary>
        public static int attach(IGroup* self, sbyte* element_name)
        {
            Element group = Base.From<Element>(self);
            string name = new string(element_name);
            if (group.Items.Contains(name))
            {
                return -3;
            }
            group.Items.Add(name);
            return 0;
        }

        /// <summary>
        /// 0 on success, -2 when the element is not attached.
        /// </summary>
        public static int detach(IGroup* self, sbyte* element_name)
        {
            return Base.From<Element>(self).Items.Remove(new string(element_name)) ? 0 : -2;
        }

        public static uint get_length(IGroup* self)
        {
            return (uint)Base.From<Element>(self).Items.Count;
        }

        public static sbyte* get_element(IGroup* self, uint index)
        {
            List<string> items = Base.From<Element>(self).Items;
            return index < items.Count ? CStrings.Intern(items[(int)index]) : null;
        }
    }

    public unsafe partial struct IInstance
    {
        /// <summary>
        /// This stub stores any name and returns 0, even for a name that matches no stored element,
        /// whereas Iray returns a negative code for such a name.
        /// </summary>
        public static int attach(IInstance* self, sbyte* element_name)
        {
            List<string> items = Base.From<Element>(self).Items;
            items.Clear();
            items.Add(new string(element_name));
            return 0;
        }

        public static sbyte* get_item(IInstance* self)
        {
            List<string> items = Base.From<Element>(self).Items;
            return items.Count == 0 ? null : CStrings.Intern(items[0]);
        }
    }

    public unsafe partial struct ICamera
    {
        public static void set_resolution_x(ICamera* self, uint x)
        {
            Base.From<Element>(self).SetAttribute("resolution_x", "Sint32", (int)x);
        }

        public static void set_resolution_y(ICamera* self, uint y)
        {
            Base.From<Element>(self).SetAttribute("resolution_y", "Sint32", (int)y);
        }

        public static void set_aspect(ICamera* self, double aspect)
        {
            Base.From<Element>(self).SetAttribute("aspect", "Float64", aspect);
        }
    }

    public unsafe partial struct ILightprofile
    {
        /// <summary>
        /// 0 on success, -2 when the file does not exist.
        /// </summary>
        public static int reset_file(ILightprofile* self, sbyte* filename)
        {
            string file = new string(filename);
            // The stub only checks that the file exists and never reads it, while Iray loads the
            // light profile from the file.
            if (!File.Exists(file))
            {
                return -2;
            }
            Base.From<Element>(self).SetAttribute("filename", "String", file);
            return 0;
        }
    }

    public unsafe partial struct IProjector
    {
        public static void set_function(IProjector* self, sbyte* function_name)
        {
            Base.From<Element>(self).SetAttribute("function", "Ref", new string(function_name));
        }
    }

    public unsafe partial struct IFunction_call
    {
        /// <summary>
        /// This stub stores any name and expression and returns 0, whereas Iray rejects a parameter
        /// the definition does not have or an argument of the wrong type.
        /// </summary>
        public static int set_argument(IFunction_call* self, sbyte* name, IExpression* argument)
        {
            Base.From<Element>(self).Arguments[new string(name)] = Base.From<Expression>(argument);
            return 0;
        }

        /// <summary>
        /// The argument returns to its default: 0 on success, -2 when it was not set.
        /// </summary>
        public static int reset_argument(IFunction_call* self, sbyte* name)
        {
            return Base.From<Element>(self).Arguments.Remove(new string(name)) ? 0 : -2;
        }

        public static IExpression* get_argument(IFunction_call* self, sbyte* name)
        {
            return Base.From<Element>(self).Arguments.TryGetValue(new string(name), out Expression argument) ? argument.Pointer<IExpression>() : null;
        }
    }

    public unsafe partial struct IExpression_call
    {
        public static sbyte* get_call(IExpression_call* self)
        {
            string call = Base.From<Expression>(self).Call;
            return call == null ? null : CStrings.Intern(call);
        }
    }

    public unsafe partial struct IExpression_constant
    {
        public static IValue* get_value(IExpression_constant* self)
        {
            Data constant = Base.From<Expression>(self).Constant;
            return constant == null ? null : constant.Pointer<IValue>();
        }
    }

    public unsafe partial struct IMdl_factory
    {
        public static IExpression_factory* create_expression_factory(IMdl_factory* self, ITransaction* transaction)
        {
            return new Component().Pointer<IExpression_factory>();
        }

        public static IValue_factory* create_value_factory(IMdl_factory* self, ITransaction* transaction)
        {
            return new Component().Pointer<IValue_factory>();
        }
    }

    public unsafe partial struct IExpression_factory
    {
        public static IExpression_constant* create_constant(IExpression_factory* self, IValue* value)
        {
            return new Expression { Constant = Base.From<Data>(value) }.Pointer<IExpression_constant>();
        }

        public static IExpression_call* create_call(IExpression_factory* self, sbyte* name)
        {
            return new Expression { Call = new string(name) }.Pointer<IExpression_call>();
        }
    }

    public unsafe partial struct IValue_factory
    {
        public static IValue_float* create_float(IValue_factory* self, float value)
        {
            return new Data("float", value).Pointer<IValue_float>();
        }

        public static IValue_color* create_color(IValue_factory* self, float red, float green, float blue)
        {
            return new Data("color", new[] { red, green, blue, 1f }).Pointer<IValue_color>();
        }

        public static IValue_light_profile* create_light_profile(IValue_factory* self)
        {
            return new Data("light_profile", null).Pointer<IValue_light_profile>();
        }
    }

    public unsafe partial struct IValue_light_profile
    {
        public static int set_value(IValue_light_profile* self, sbyte* name)
        {
            Base.From<Data>(self).Value = new string(name);
            return 0;
        }
    }
}

namespace mi
{
    public unsafe partial struct IBoolean
    {
        public static void set_value(IBoolean* self, bool value) => Base.From<Data>(self).Value = value;

        public static bool get_value(IBoolean* self) => (bool)Base.From<Data>(self).Value;
    }

    public unsafe partial struct ISint32
    {
        public static void set_value(ISint32* self, int value) => Base.From<Data>(self).Value = value;

        public static int get_value(ISint32* self) => (int)Base.From<Data>(self).Value;
    }

    public unsafe partial struct IFloat32
    {
        public static void set_value(IFloat32* self, float value) => Base.From<Data>(self).Value = value;

        public static float get_value(IFloat32* self) => (float)Base.From<Data>(self).Value;
    }

    public unsafe partial struct IFloat64
    {
        public static void set_value(IFloat64* self, double value) => Base.From<Data>(self).Value = value;

        public static double get_value(IFloat64* self) => (double)Base.From<Data>(self).Value;
    }

    public unsafe partial struct IString
    {
        public static void set_c_str(IString* self, sbyte* value) => Base.From<Data>(self).Value = new string(value);

        public static sbyte* get_c_str(IString* self) => CStrings.Intern((string)Base.From<Data>(self).Value);
    }

    /// <summary>
    /// A color or a float vector: its components in order.
    /// </summary>
    public unsafe partial struct IColor
    {
        public static void set_value(IColor* self, float red, float green, float blue, float alpha)
        {
            float[] value = (float[])Base.From<Data>(self).Value;
            value[0] = red;
            value[1] = green;
            value[2] = blue;
            value[3] = alpha;
        }

        public static float get_component(IColor* self, uint index) => ((float[])Base.From<Data>(self).Value)[index];
    }

    public unsafe partial struct IFloat32_3
    {
        public static void set_value(IFloat32_3* self, float x, float y, float z)
        {
            float[] value = (float[])Base.From<Data>(self).Value;
            value[0] = x;
            value[1] = y;
            value[2] = z;
        }
    }

    public unsafe partial struct IRef
    {
        public static int set_reference(IRef* self, sbyte* name)
        {
            Base.From<Data>(self).Value = new string(name);
            return 0;
        }

        public static sbyte* get_reference_name(IRef* self)
        {
            return Base.From<Data>(self).Value is string name ? CStrings.Intern(name) : null;
        }
    }
}
