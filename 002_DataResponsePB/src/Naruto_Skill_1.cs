public partial class Naruto_Skill_1 : SkillBase
{
}
