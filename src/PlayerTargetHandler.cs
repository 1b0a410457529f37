/*
 * Follows a player's ground position at height 0.1 and spins each frame until its lifetime runs
 * out, then destroys itself. Initialize must be called before the first Update, because a zero
 * lifetime ends the object at once.
 */
using UnityEngine;

/// <summary>
/// Oyuncu ayağının altında switch sırasında çıkan efekt için kullanılan script.
/// </summary>
public class PlayerTargetHandler : MonoBehaviour
{
    private float _lifeTime;
    private BasePlayer _player;

    public void Initialize(BasePlayer p, float lifeTime)
    {
        _player = p;
        _lifeTime = lifeTime;
    }

    void Update()
    {
        if (_player != null)
        {
            Vector3 pos = _player.transform.position;
            pos.y = 0.1f;
            transform.position = pos;
            Trans.yaw(transform, 4.0f, true);
        }

        _lifeTime -= Time.deltaTime;
        if (_lifeTime < 0)
        {
            Destroy(gameObject);
        }
    }
}
