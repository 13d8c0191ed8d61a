/*
 * Keeps an enemy's health in its slider each frame and destroys the enemy once health reaches zero
 * or less. TakeDamage also plays the Hit trigger and, if the enemy has an EnemyMovement, sets its
 * washit, which holds back ranged shots.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
    public int Health;
    public Animator MyAnimator;
    public Slider EnemySlider;
    public EnemyMovement enemymovement;
    // Start is called before the first frame update
    void Start()
    {
        MyAnimator = this.gameObject.GetComponent<Animator>();
        enemymovement = this.gameObject.GetComponent<EnemyMovement>(); 
    }

    // Update is called once per frame
    void Update()
    {
        EnemySlider.value = Health;
        if(Health <= 0)
        {
            Death();
        }
    }
    public void TakeDamage(int damageAmt)
    {
        
        // Damage can drive Health below zero; the check in Update still catches it.
        Health -= damageAmt;
        MyAnimator.SetTrigger("Hit");
        if (enemymovement != null)
        {
            enemymovement.washit = true;
        }
    }
    public void Death()
    {
        
            Destroy(this.gameObject, 0);
    }
}
