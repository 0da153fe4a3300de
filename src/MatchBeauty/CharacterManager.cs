/*
 * Keeps a public list of Customer objects. Initialize has an empty body, and AddNewCharacter
 * appends to the list.
 */
using EPOOutline;
using System.Collections.Generic;
using UnityEngine;

namespace MatchBeauty
{
    public class CharacterManager : MonoBehaviour
    {
        public List<Customer> characters;

        private float m_moveSpeed;

        public void Initialize() 
        {
        }

        private void AddNewCharacter(Customer customer)
        {
            characters.Add(customer);
        }
    }
}
