/*
 * Builds random strings from a lowercase set and a digit set using a cryptographic generator. Each
 * aligned pair of positions (0-1, 2-3, ...) holds one character of each set. GenerateRandomString
 * does all the work, and the two public wrappers only fix its length bounds. Within a set,
 * characters are drawn without repetition until the set is used up, and then the set refills.
 * NextRandom supplies an unbiased integer for every choice.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace App.PasswordGeneration
{
	public static class StringSlicer
	{
		
		private static int defaultMinLength = 8;

		
		private static int defaultMaxLength = 10;

	
		private static string lowerCaseChars = "abcdefgijkmnopqrstwxyz";

		
		private static string digitChars = "23456789";

		
		public static string GenerateDefaultPassword()
		{
			// Length is picked uniformly from 8 to 10 inclusive.
			return GenerateRandomString(defaultMinLength, defaultMaxLength);
		}

		
		public static string GeneratePassword(int length)
		{
			return GenerateRandomString(length, length);
		}

		
		public static string GenerateRandomString(int minLength, int maxLength)
		{
			// Returns null rather than throwing for non-positive or inverted bounds.
			if (minLength <= 0 || maxLength <= 0 || minLength > maxLength)
				return null;

			char[][] charGroups = new char[2][];
			charGroups[0] = lowerCaseChars.ToCharArray();
			charGroups[1] = digitChars.ToCharArray();

			// charsLeftInGroup[g] counts how many characters at the front of group g are still
			// unused in the current cycle.
			int[] charsLeftInGroup = new int[charGroups.Length];
			for (int index = 0; index < charsLeftInGroup.Length; index++)
				charsLeftInGroup[index] = charGroups[index].Length;

			int[] leftGroupsOrder = new int[charGroups.Length];
			for (int index = 0; index < leftGroupsOrder.Length; index++)
				leftGroupsOrder[index] = index;

			RandomNumberGenerator generator = new RNGCryptoServiceProvider();

			char[] password;
			// maxLength + 1 because NextRandom's upper bound is exclusive, so bounds 8 and 10
			// yield a length of 8, 9 or 10.
			if (minLength < maxLength)
				password = new char[NextRandom(generator, minLength, maxLength + 1)];
			else
				password = new char[minLength];

			int lastLeftGroupsOrderIndex = leftGroupsOrder.Length - 1;

			for (int position = 0; position < password.Length; position++)
			{
				int nextLeftGroupsOrderIndex;
				// With two groups, lastLeftGroupsOrderIndex alternates 1, 0, 1, 0. On 1 a random
				// group is taken and moved to the end; on 0 the remaining group is forced, so
				// positions 0 and 1 get one lowercase letter and one digit in random order.
				if (lastLeftGroupsOrderIndex != 0)
					nextLeftGroupsOrderIndex = NextRandom(generator, 0, lastLeftGroupsOrderIndex + 1);
				else
					nextLeftGroupsOrderIndex = 0;

				int nextGroupIndex = leftGroupsOrder[nextLeftGroupsOrderIndex];
				int lastCharIndex = charsLeftInGroup[nextGroupIndex] - 1;

				int nextCharIndex;
				if (lastCharIndex != 0)
					nextCharIndex = NextRandom(generator, 0, lastCharIndex + 1);
				else
					nextCharIndex = 0;

				password[position] = charGroups[nextGroupIndex][nextCharIndex];

				// A used character is swapped past the unused region, so each of the 8 digits
				// appears once before any repeats. When one is left, it is taken and the count
				// refills.
				if (lastCharIndex == 0)
				{
					charsLeftInGroup[nextGroupIndex] = charGroups[nextGroupIndex].Length;
				}
				else
				{
					if (lastCharIndex != nextCharIndex)
					{
						char swapped = charGroups[nextGroupIndex][lastCharIndex];
						charGroups[nextGroupIndex][lastCharIndex] = charGroups[nextGroupIndex][nextCharIndex];
						charGroups[nextGroupIndex][nextCharIndex] = swapped;
					}
					charsLeftInGroup[nextGroupIndex]--;
				}

				if (lastLeftGroupsOrderIndex == 0)
				{
					lastLeftGroupsOrderIndex = leftGroupsOrder.Length - 1;
				}
				else
				{
					if (lastLeftGroupsOrderIndex != nextLeftGroupsOrderIndex)
					{
						int swapped = leftGroupsOrder[lastLeftGroupsOrderIndex];
						leftGroupsOrder[lastLeftGroupsOrderIndex] = leftGroupsOrder[nextLeftGroupsOrderIndex];
						leftGroupsOrder[nextLeftGroupsOrderIndex] = swapped;
					}
					lastLeftGroupsOrderIndex--;
				}
			}
			generator.Dispose();

			string result = new string(password);

			return result;
		}

		
		private static int NextRandom(RandomNumberGenerator generator, int minValue, int maxValue)
		{
			if (maxValue <= minValue)
				return minValue;

			// The long arithmetic keeps maxValue - minValue from overflowing int. limit is the
			// largest multiple of range, and values at or above it are redrawn so the modulo stays
			// unbiased; range 3, for example, rejects only uint.MaxValue.
			uint range = (uint)((long)maxValue - minValue);
			uint limit = uint.MaxValue - uint.MaxValue % range;
			byte[] buffer = new byte[4];
			uint value;

			do
			{
				generator.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			}
			while (value >= limit);

			return (int)(minValue + value % range);
		}
	}
}
