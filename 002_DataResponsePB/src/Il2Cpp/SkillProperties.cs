using Il2CppInterop.Runtime;

namespace Il2Cpp;

/// <summary>
/// Interop form of SkillProperties, the parameter type of CodeCheck.IsDeTuCastableNhanThuat: it
/// only wraps a native object by its pointer.
/// </summary>
public class SkillProperties : Il2CppSystem.Object
{
	static SkillProperties()
	{
		Il2CppClassPointerStore<SkillProperties>.NativeClassPtr = IL2CPP.GetIl2CppClass("Assembly-CSharp.dll", "", "SkillProperties");
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<SkillProperties>.NativeClassPtr);
	}

	public SkillProperties(nint pointer)
		: base(pointer)
	{
	}
}
