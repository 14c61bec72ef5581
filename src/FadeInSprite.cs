using UnityEngine;

public class FadeInSprite : MonoBehaviour {

	float alpha = 0; 
	tk2dSprite sprite;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
	}

    void OnEnable(){
        // OnEnable runs before Start on first activation, so the sprite is fetched here too.
        sprite = GetComponent<tk2dSprite>();
        alpha = 0;
        Color col = sprite.color;
        col.a = 0;
        sprite.color = col;
    }
	
	// Update is called once per frame
	void Update () {
		if(alpha >1) return;
		// Alpha rises by 2 per second, so the fade takes about 0.5 s and stops once past 1.
		alpha += Time.deltaTime*2;
		Color col = sprite.color;
		col.a = alpha;
		sprite.color = col;
	}
}
