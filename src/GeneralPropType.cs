/// <summary>
/// Kinds of equipment ("generalProp") as the server numbers them: the generalPropType a purchase
/// sends, and the "type" SetWhenLogin reads from the login reply.
/// </summary>
public enum GeneralPropType {
	Cloth = 0,
	Armor = 1,
	Weapon = 2,
	AirCraft = 3
}
