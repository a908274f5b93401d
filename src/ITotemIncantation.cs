/// <summary>
/// Contract for totems that take attack info and cast incantations on one or many monsters.
/// </summary>
public interface ITotemIncantation
{
    void InitTotemAttackInfo(CAttackInfo attack_info);
    
    void Incantation(CMonster monster);

    void Incantations();
}
