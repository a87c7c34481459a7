// Stand-in for UnityEngine's LayerMask: the project's fixed table of layer names and masks of layers.

namespace UnityEngine
{
	// A set of layers as a bit mask; the static methods map layer names to numbers.
	public struct LayerMask
	{
		// Unity's built-in layers and, from 8, the user layers the scripts name.
		static readonly string[] names = BuildNames();

		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int bits) { return new LayerMask { value = bits }; }

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < names.Length; i++)
			{
				if (names[i] != null && names[i] == layerName)
				{
					return i;
				}
			}
			return -1;
		}

		public static string LayerToName(int layer)
		{
			if (layer < 0 || layer >= names.Length)
			{
				return "";
			}
			return names[layer] ?? "";
		}

		static string[] BuildNames()
		{
			string[] n = new string[32];
			n[0] = "Default";
			n[1] = "TransparentFX";
			n[2] = "Ignore Raycast";
			n[4] = "Water";
			n[5] = "UI";
			n[8] = "Player";
			n[9] = "Enermy";
			n[10] = "Ground";
			n[11] = "Pet";
			return n;
		}
	}
}
